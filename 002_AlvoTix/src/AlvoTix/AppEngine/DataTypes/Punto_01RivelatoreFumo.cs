/*
 * Smoke detector point that adds the RipetizioneAllarme flag to the base Config byte. It maps
 * Bitmap1 bit 0 directly onto Escluso, so exclusion can arrive either through Stato or through
 * Bitmap1.
 */
using System;
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
	/// <summary>
	///		Concrete istance of Rivelato Punto
	/// </summary>
	public class Punto_01RivelatoreFumo : Punto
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

				// Same layout as the base Config, with RipetizioneAllarme added in bit 1, the bit
				// the setter reads it from.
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
				// Bitmap1 is not stored but rebuilt from Escluso, so an excluded detector reads
				// 0x01 and any other bits set earlier are lost.
				return Utils.GetByte(Escluso, false, false, false, false, false, false, false);
			}
			set
			{
				// This makes the Bitmap1 assignment in Punto.Create the final word on exclusion,
				// after Stato has run.
				Escluso = Utils.IsBitSet(value, 0);
			}
		}
		#endregion

		#region constructors

		/// <summary>
		///		Constructor declaring the TIPO of the Punto to be 01
		/// </summary>
		public Punto_01RivelatoreFumo(Int32 id) : base(id)
		{
			// ModoAttuatore starts at 0x01 and both timers at 0; Create overwrites all of these
			// from the record.
			Tipo.Value                = Punto.Tipo_e._01_Rivelatore_Fumo;
			Peso                      = 1;
			ModoAttuatore             = 0x01;
			LedLampeggiante           = true;
			LedLampeggioFrequente     = true;
			RipetizioneAllarme        = true;
			Timer1                    = 0;
			Timer2                    = 0;
		}


		#endregion
	}
}
