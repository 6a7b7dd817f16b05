/*
 * Concentrator point that adds a consent setting and a TypeC flag to the base Config byte and,
 * like the detectors, maps Bitmap1 bit 0 straight onto Escluso. Consenso and TypeC travel in
 * Config bits 3 and 5. The constructor starts it as TypeC with multiple consent.
 */
using System;
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
	/// <summary>
	///		Concrete istance of Concentratore
	/// </summary>
	public class Punto_04Concentratore : Punto
	{
		#region enums

		/// <summary>
		///		Enum per determinare quante zone contribuiscono al consenso
		/// </summary>
		public enum Consenso_e : byte
		{
			/// <summary>
			/// The member values equal the Config bit 3 value, so the setter can cast that bit
			/// directly.
			/// </summary>
			Singolo = 0x00,
			Multiplo = 0x01
		}

		#endregion

		#region public properties

		/// <summary>
		///		flag se true la zona è di tipo C
		/// </summary>
		public bool TypeC { get; set; }


		/// <summary>
		///		Numero di zone di appartenenza nel concentratore necessaria per il cnsenso
		/// </summary>
		public Punto_04Concentratore.Consenso_e Consenso { get; set; }

		public override byte Config
		{
			get
			{
				byte ret = 0;
				// onCondition2 and onlyNA are always false here, so Config bits 1 and 6 are always
				// clear for a concentrator.
				bool onCondition2 = false;
				bool onCondition3 = false;
				bool onlyNA = false;

				if (Consenso == Consenso_e.Multiplo)
				{
					onCondition3 = true;
				}
				// With the constructor defaults (blinking LED, frequent blink, Multiplo, TypeC,
				// Posizione A), the byte is 0x2C: bits 2, 3 and 5.
				ret = Utils.GetByte(!LedLampeggiante, 
									onCondition2, 
									LedLampeggioFrequente, 
									onCondition3,
									false, 
									TypeC, 
									onlyNA, 
									false);
				if (Posizione == "B") {
					ret |= Utils.BIT7;
				}
				return ret;
			}
			set
			{
				LedLampeggiante = ! Utils.IsBitSet(value, 0);
				LedLampeggioFrequente = Utils.IsBitSet(value,2);

				// Converts bit 3 to 0 or 1 and casts it: a set bit means Multiplo and a clear bit
				// means Singolo.
				Consenso		= (Consenso_e)(Convert.ToByte(Utils.IsBitSet(value, 3)));

				TypeC			= Utils.IsBitSet(value, 5);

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
				// Derived from Escluso, so only bit 0 survives a round trip.
				return Utils.GetByte(Escluso, false, false, false, false, false, false, false);
			}
			set
			{
				Escluso = Utils.IsBitSet(value, 0);
			}
		}


		#endregion

		#region constructors

		/// <summary>
		///		Constructor declaring the TIPO of the Punto to be 04
		/// </summary>
		/// <param name="id">indice del punto zero based (lo leggiamo 0-255) all'interno dello BraviTor</param>
		public Punto_04Concentratore(Int32 id) : base(id)
		{
			// Defaults to TypeC with Multiplo consent; Create then replaces both from the Config
			// byte.
			Tipo.Value           = Punto.Tipo_e._04_Concentratore;

			LedLampeggiante      = true;
			LedLampeggioFrequente= true;
			TypeC                = true;
			Consenso             = Consenso_e.Multiplo;
		}

		#endregion
	}
}
