/*
 * Models a zone or group of a fire panel as a plain object whose inclusion flag, mode, type,
 * weight, delay and two bitmap bytes mirror the values exchanged with the firmware. Create is the
 * entry point for data coming from the panel. It picks the fire or technological subclass by type,
 * then feeds the raw bytes through the State and Bitmap properties, so each subclass unpacks its
 * own Bitmap1 flags. ShortName maps a (type, mode) pair to a two-character code. The static
 * GetShortName looks it up tolerantly and the instance one strictly.
 */
using System;
using System.Collections.Generic;
using MellaRio;

namespace AlvoTix.AppEngine.DataTypes
{
	/// <summary>
	/// 	Gestisce una zona/gruppo di punti/moduli in un sistema AlvoTix <br />
	/// 	Implementa proprietà e metodologie per trattamento delle caratteristiche afferenti alla zona<br />
	/// </summary>
	public class GrpZone
	{
		#region enums

		/// <summary>
		/// Underlying byte values 0 to 4 are the consent modes; _99_ERROR (5) sits just past them
		/// and pairs with "NA" in ShortName.
		/// </summary>
		public enum Modo_e : byte
		{
			Alarm1                   = 0,
			SingoloConsenso          = 1,
			SingoloConsensoConTimer  = 2,
			MultiploConsenso         = 3,
			MultiploConsensoConTimer = 4,
			_99_ERROR                = 5
		}

		/// <summary>
		/// Starts at 1, so the default(Tipo_e) value 0 has no name; Create only builds a zone for
		/// the first two members.
		/// </summary>
		public enum Tipo_e : int
		{
			_01_Antincendio = 1,
			_02_Tecnologico = 2,
			_99_ERROR       = 3
		}

		#endregion


		#region constants

		public const String Default_Description = "";
		public const Tipo_e Default_Type        = Tipo_e._01_Antincendio;
		public const Modo_e Default_Mode        = Modo_e.SingoloConsenso;

		public const int ZonePerGruppo_MAX      = 50;

		#endregion


		#region private members

		// Field relativo alla descrizione della zona
		private string   _Descrizione;

		#endregion


		#region public properties

		/// <summary>
		///		Identificativo della zona/gruppo all'interno dello BraviTor, viene settata contestualmente alla zona/gruppo quando questa ci viene consegnata.
		/// </summary>
		public int ID {get; set;}

		/// <summary>
		///		Definisce il tipo di zona definendo la categoria sulla quale calcoliamo il nostro consenso all'interno dello BraviTor via FW
		/// </summary>
		public Tipo_e Tipo {get; set;}

		/// <summary>
		///		Definisce il tipo di consenso minimo per la zona/gruppo che andiamo a gestire
		/// </summary>
		public Modo_e Modo {get; set;}
		
		/// <summary>
		///		Peso della zona/gruppo
		/// </summary>
		public int Peso {get; set;}

		/// <summary>
		///		Descrizione associata alla zona/gruppo
		/// </summary>
		public string Descrizione {
			
			get {
				return _Descrizione;
			}
			
			set {
				// Descriptions are capped at 32 characters: a 40-character value keeps its first
				// 32 and a 32-character value is kept whole. A null value throws here because
				// Length is read before any check.
				if (value.Length < 33) {
					_Descrizione = value;
				} else {
					_Descrizione = value.Substring(0, 32);
				}
			}
		}

		/// <summary>
		///		indica se la zona/gruppo è inclusa (false) o esclusa(true)
		/// </summary>
		public bool Escluso {get; set;}

		/// <summary>
		///		Indica il ritardo associato al Gruppo
		/// </summary>
		public int RitardoGruppo {get; set;}

		/// <summary>
		///		Indica quali moduli di uscita sono attivati dal gruppo
		/// </summary>
		public int ModuliUscitaAssociati { get; set; }

		#endregion

		#region Serialized Value

		// .....................................................................................................................
		/// <summary>
		///		Returns the use status of the Zone. <br />
		///		0x00 - Escluso
		///		0x01 - Incluso
		/// </summary>
		public virtual byte State 
		{
			get
			{
				// Inverts Escluso into the firmware's inclusion byte: an included zone gives 0x01
				// and an excluded one gives 0x00.
				return Convert.ToByte(Escluso == false);
			}
			set
			{
				// Only 0x00 means excluded. Every other byte, e.g. 0x02, reads as included, so
				// reading State back normalises it to 0x01.
				if (value == 0x00) // Escluso
				{
					Escluso = true;
				}
				else
				{
					Escluso = false;
				}
			}
		}

		// .....................................................................................................................
		/// <summary>
		///		Returns the definitions of the Zone
		/// </summary>
		public virtual byte Bitmap0 { get; set; }

		// .....................................................................................................................
		/// <summary>
		///		Returns the flags of the Zone
		/// </summary>
		public virtual byte Bitmap1 { get; set; }

		#endregion
		#region constructors

		/**
		 * Zone Constructor.<br />
		 * Represents 1 Zona into the "AlvoTix Local Test Syste"<br />
		 * It parse and split bitmask value to became instance properties.
		 */
		/// <summary>
		///		Default Constructor, fill all fields to default. ID is <b>invalid(240)</b>
		/// </summary>
		public GrpZone()
		{
			// RitardoGruppo keeps its default 0 here, while the ID constructor sets it to 1, so
			// the two constructors give different delays.
			this.ID = 240;  // Invalid ID
			
			this.Descrizione = Default_Description;
			
			this.Modo = Default_Mode;
			
			this.Tipo = Default_Type;

			this.Peso = 2;

		}

		/// <summary>
		///		Linee Constructor.<br />
		///		Represents the Zones on the LOCAL Test System, it parse and split bitmask value to became instance properties.
		/// </summary>
		public GrpZone(int ID)
		{
			this.ID                  = ID;
			this.Descrizione         = Default_Description;			
			this.Modo                = Default_Mode;			
			this.Tipo                = Default_Type;
			this.RitardoGruppo       = 1;
			this.Peso                = 2;

		}



		#endregion


		#region public static

		/// <summary>
		///		Metodo di Helpers per la Create, ci restituisce la sua classe specifica
		/// </summary>
		/// <param name="ID">codice identificativo della zona all'interno dello BraviTor</param>
		/// <param name="Type">tipo della zona che andiamo a definire</param>
		/// <param name="State">stato di inclusione / esclusione della zona</param>
		/// <param name="Mode">modo della zona</param>
		/// <param name="Weight">peso della zona</param>
		/// <param name="Bitmap0">bitmap per gestione logica</param>
		/// <param name="Bitmap1">bitmap per gestione logica</param>		
		/// <param name="GroupDelay">ritardo del gruppo da elaborare</param>
		/// <returns>classe degli oggetti di tipo: GrpZone_01Antincendio/GrpZone_02Tecnologico </returns>
		public static GrpZone Create(int ID, Tipo_e Type, byte State, Modo_e Mode, byte Weight, byte Bitmap0, byte Bitmap1, byte GroupDelay)
		{
			// Type must be _01_Antincendio or _02_Tecnologico; for any other value Zone stays null
			// and the first assignment below throws NullReferenceException.
			GrpZone Zone = null;

			// Antincendio
			if (Type == Tipo_e._01_Antincendio)
				Zone = new GrpZone_01Antincendio(ID);

			// Tecnologico
			else if (Type == Tipo_e._02_Tecnologico)
				Zone = new GrpZone_02Tecnologico(ID);
			
			Zone.Tipo              = Type;
			Zone.State             = State;
			// Overwrites the MultiploConsenso default that both subclass constructors set, so the
			// caller's Mode is what remains.
			Zone.Modo              = Mode;
			Zone.Peso              = Weight;
			Zone.Bitmap0           = Bitmap0;
			// Bitmap1 is virtual, so this goes to the subclass override, which keeps only its own
			// flag bit and drops the rest of the byte.
			Zone.Bitmap1           = Bitmap1;
			// The byte delay widens to int, so only 0 to 255 arrive through Create.
			Zone.RitardoGruppo     = GroupDelay;

			return Zone;
		}

		/// <summary>
		///		Restituisce il nome breve associato al tipo e al modo indicati, stringa vuota se non definito
		/// </summary>
		public static string GetShortName(Tipo_e t, Modo_e m)
		{
			// Looks up the (type, mode) tuple. A pair with no entry, such as (_01_Antincendio,
			// Alarm1), raises KeyNotFoundException, which the catch turns into an empty string.
			try
			{
				return ShortName[(t, m)];
			}
			catch
			{
				return "";
			}
		}


		#endregion


		#region instance methods

		/**
		 * Create a shallow copy of Zone object.
		 */
		/// <summary>
		///		Create a shallow copy of the Zone Object
		/// </summary>
		/// <returns>shallow copy of the Zone object with the exact same parameter values</returns>
		public GrpZone ShallowCopy()
		{
			// MemberwiseClone keeps the runtime subclass, so a fire zone copies as
			// GrpZone_01Antincendio with its MasterAlarm flag. Every field is a value type or a
			// string, so the copy shares no mutable state with the original.
			return (GrpZone) this.MemberwiseClone();
		}

		public string GetShortName()
		{
			// Unlike the static overload there is no catch here: a pair missing from ShortName,
			// e.g. a fire zone left in Alarm1 mode, throws KeyNotFoundException to the caller.
			return ShortName[(Tipo, Modo)];
		}
		#endregion

		/// <summary>
		/// Keyed by value tuples, which compare by value, so any equal pair finds its entry. Fire
		/// zones have no Alarm1 entry, and both types map _99_ERROR to "NA".
		/// </summary>
		private static readonly Dictionary<(Tipo_e,Modo_e),string> ShortName = new Dictionary<(Tipo_e, Modo_e), string>()
		{
			{(Tipo_e._01_Antincendio   , Modo_e.SingoloConsenso             ), "A2" },
			{(Tipo_e._01_Antincendio   , Modo_e.SingoloConsensoConTimer     ), "A3" },
			{(Tipo_e._01_Antincendio   , Modo_e.MultiploConsenso            ), "A4" },
			{(Tipo_e._01_Antincendio   , Modo_e.MultiploConsensoConTimer    ), "A5" },
			{(Tipo_e._01_Antincendio   , Modo_e._99_ERROR                   ), "NA" },
			{(Tipo_e._02_Tecnologico   , Modo_e.Alarm1                      ), "T1" },
			{(Tipo_e._02_Tecnologico   , Modo_e.SingoloConsenso             ), "T2" },
			{(Tipo_e._02_Tecnologico   , Modo_e.SingoloConsensoConTimer     ), "T3" },
			{(Tipo_e._02_Tecnologico   , Modo_e.MultiploConsenso            ), "T4" },
			{(Tipo_e._02_Tecnologico   , Modo_e.MultiploConsensoConTimer    ), "T5" },
			{(Tipo_e._02_Tecnologico   , Modo_e._99_ERROR                   ), "NA" },
		};
	}
}
