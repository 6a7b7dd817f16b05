/*
 * Heat detector point with the same Config and Bitmap1 encoding as the smoke detector:
 * RipetizioneAllarme in Config bit 1 and exclusion in Bitmap1 bit 0.
 */
using System;
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
	/// <summary>
	///		Concrete istance of Rivelato Punto
	/// </summary>
	public class Punto_02RivelatoreCalore : Punto
	{
		#region public properties

		/// <summary>
		///		flag che indica se l'allarme è singolo(false) o ripetuto (true)
		/// </summary>
		public bool RipetizioneAllarme { get; set; }

		public override byte Config
		{
			get
			{
				byte ret = 0;

				// Bit 0 is clear while the LED blinks, so the constructor defaults leave it unset
				// and set bits 1 and 2.
				ret = Utils.GetByte(!LedLampeggiante, RipetizioneAllarme, LedLampeggioFrequente, false, false, false, false, false);

				if (Posizione == "B")
				{
					ret |= Utils.BIT7;
				}

				return ret;
			}
			set
			{
				LedLampeggiante       = !Utils.IsBitSet(value, 0);
				RipetizioneAllarme    = Utils.IsBitSet(value, 1);
				LedLampeggioFrequente = Utils.IsBitSet(value, 2);

				if (Utils.IsBitSet(value, 7))
				{
					Posizione = "B";
				}
				else
				{
					Posizione = "A";
				}
			}
		}

		public override byte Bitmap1
		{
			get
			{
				// Derived from Escluso rather than stored, so the rest of the byte passed to the
				// setter does not read back.
				return Utils.GetByte(Escluso, false, false, false, false, false, false, false);
			}
			set
			{
				// Only bit 0 is read; in Create this assignment follows Stato and so overrides the
				// exclusion Stato set.
				Escluso = Utils.IsBitSet(value, 0);
			}
		}
		
		#endregion

		#region constructors

		/// <summary>
		///		Constructor declaring the TIPO of the Punto to be 02
		/// </summary>
		/// <param name="id">indice del punto zero based (lo leggiamo 0-255) all'interno dello BraviTor</param>
		public Punto_02RivelatoreCalore(Int32 id) : base(id)
		{
			// Unlike the smoke detector, this constructor leaves ModoAttuatore and the timers at
			// the base default of 0.
			Tipo.Value        = Punto.Tipo_e._02_Rivelatore_Calore;

			LedLampeggiante       = true;
			LedLampeggioFrequente = true;
			RipetizioneAllarme    = true;
		}

		#endregion
	}
}
