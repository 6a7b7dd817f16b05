/*
 * Describes one remote panel by index, a description capped at 32 characters, a state wrapper over
 * State_e and an error byte. The constructor starts every panel as NonPresente with an empty
 * description.
 */
namespace AlvoTix.AppEngine.DataTypes
{
	/// <summary>
	/// 	Gestisce un pannello remoto in un sistema AlvoTix <br />
	/// 	Implementa proprietà e metodologie per trattamento delle caratteristiche associate ad un pannello remoto<br />
	/// </summary>
	public class PannelloRemoto
	{
		#region enums

		/// <summary>
		/// Values are not contiguous: 0x02 has no name.
		/// </summary>
		public enum State_e : byte
		{
			NonPresente = 0x00,
			Presente    = 0x01,
			Escluso     = 0x03,
		}

		#endregion


		#region private members

		private  string _Descrizione;

		#endregion


		#region public properties
		/// <summary>
		///		Indice all'interno dello BraviTor del pannello remoto, viene passata in fase di inizializzazione.
		/// </summary>
		public int ID {get; set;}

		/// <summary>
		///		Descrizione/Alias associata al pannello remoto
		/// </summary>
		public string Descrizione {
			
			get {
				return _Descrizione;
			}
			
			set {
				// Descriptions longer than 32 characters keep only their first 32; a null value
				// throws because Length is read first.
				if (value.Length < 33) {
					_Descrizione = value;
				} else {
					_Descrizione = value.Substring(0, 32);
				}
			}
		}

		/// <summary>
		///		Stato del pannello remoto all'interno del BraviTor/task FW
		/// </summary>
		public PannelloRemotoStateType State {get; set;}

		/// <summary>
		///		flag che indica se la presenza di errori all'interno della comunicazione con il pannello remoto
		/// </summary>
		public byte Error {get; set;}

		#endregion

		#region constructors

		/**
		 * Pannello Remoto Constructor.<br />
		 * Represents 1 Remote Panel into the "AlvoTix Local Test Syste"<br />
		 * It parse and split bitmask value to became instance properties.
		 */

		/// <summary>
		///		Pannello Remoto Constructor.<br />
		///		Represents the Remote Pannel on the LOCAL Test System, it parse and split bitmask value to became instance properties.
		/// </summary>
		public PannelloRemoto(int ID)
		{
			this.ID                          = ID;
			
			Descrizione                 = "";

			// State is a wrapper object, not the enum itself, so it has to be created here before
			// any code reads State.Value.
			State                       = new PannelloRemotoStateType(State_e.NonPresente);


		}

		#endregion

	}
}
