/*
 * Holds the settings of one loop line and converts its presence, exclusion and open-link flags to
 * and from the two status bytes the firmware uses. Stato folds Presente and Esclusa into one code,
 * and Bitmap stores the inverse of Aperta. The constructor starts every line absent, included and
 * closed, with zeroed firmware code and revision.
 */
using System;
using MellaRio;

namespace AlvoTix.AppEngine.DataTypes
{
	/// <summary>
	/// 	Gestisce una linea in un sistema AlvoTix <br />
	/// 	Implementa proprietà e metodologie per trattamento delle caratteristiche associate ad una linea<br />
	/// </summary>
	public class Linea
	{
		#region constants

		public const String Default_Description = "";

		#endregion


		#region private members

		private string   _Descrizione;

		#endregion


		#region public properties
		/// <summary>
		///		Indice all'interno dello BraviTor della Linea(A/B/C/D), viene passata in fase di inizializzazione.
		/// </summary>
		public int ID {get; set;}

		/// <summary>
		///		Descrizione/Alias associata alla Linea
		/// </summary>
		public string Descrizione {
			
			get {
				return _Descrizione;
			}
			
			set {
				// Line descriptions allow 40 characters, more than the 32 kept by points, zones
				// and remote panels; longer values are cut to their first 40.
				if (value.Length < 41) {
					_Descrizione = value;
				} else {
					_Descrizione = value.Substring(0, 40);
				}
			}
		}

		/// <summary>
		///		flag che indica se la Linea è presente o meno
		///		se false DEVE essere esclusa automaticamente
		/// </summary>
		public bool Presente {get; set;}

		/// <summary>
		///		flag che indica se la linea è esclusa o meno nella sua interezza
		/// </summary>
		public bool Esclusa {get; set;}

		/// <summary>
		///	 flag che indica se la linea è in links(true) oppure no (false)
		/// </summary>
		public bool Aperta {get; set;}

		/// <summary>
		///		codice del firmware alla quale la scheda madre è associata (default di AlvoTix == 1)
		///		Vecchia gestione Lifts = 0
		/// </summary>
		public byte CodiceFirmware {get; set;}

		/// <summary>
		///		revisione (versione) del firmware usato
		/// </summary>
		public byte RevisioneFirmware {get; set;}

		#endregion


		#region Serialized Value
		/// <summary>
		///		This property fill/retrive the firmware status with the bitmap used to serialize it
		/// </summary>
		public byte Stato
		{
			get
			{
				// Encodes the two flags as 0 when absent (Esclusa is ignored then), 4 when present
				// and excluded, and 5 when present and included.
				byte ret = 0;
				if (Presente)
				{
					if (Esclusa)
					{
						ret = 4;
					}
					else
					{
						ret = 5;
					}
				}
				else
				{
					ret = 0;
				}
				return ret;
			}
			set
			{
				// Any nonzero code counts as present, not only 4 and 5.
				if (value == 0)
				{
					Presente = false;
				}
				else
				{
					Presente = true;
				}

				// Only code 4 sets the exclusion. For example, 7 gives present and included, and
				// reading Stato back then yields 5.
				if (value == 4)
				{
					Esclusa = true;
				}
				else
				{
					Esclusa = false;
				}
			}
		}

		/// <summary>
		///		This property fill/retrive the firmware opened/closed links with the bitmap used to serialize it
		/// </summary>
		public byte Bitmap
		{
			get
			{
				// Writes 1 for a closed line and 0 for an open one.
				return Convert.ToByte(Aperta == false);
			}
			set
			{
				// Any nonzero byte counts as closed, so 0x01 and 0xFF both clear Aperta.
				Aperta = !Convert.ToBoolean(value);
			}
		}
		#endregion
		#region constructors

		/**
		 * Line Constructor.<br />
		 * Represents 1 Line into the "AlvoTix Local Test Syste"<br />
		 * It parse and split bitmask value to became instance properties.
		 */

		/// <summary>
		///		Linee Constructor.<br />
		///		Represents the lines on the LOCAL Test System, it parse and split bitmask value to became instance properties.
		/// </summary>
		public Linea(int ID)
		{
			this.ID                          = ID;
			
			this.Descrizione                 = Default_Description;
			
			this.Presente                    = false;
			
			this.Esclusa                     = false;
			
			this.Aperta                      = false;
			
			this.CodiceFirmware              = 0;
			
			this.RevisioneFirmware           = 0;

		}

		#endregion

	}
}
