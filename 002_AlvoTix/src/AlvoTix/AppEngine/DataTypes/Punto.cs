/*
 * Base model for a point on a loop, such as a detector, input, module or concentrator, holding its
 * index, type, zone and group membership, LED flags and raw firmware bytes. Create turns one
 * configuration record from the panel into the subclass matching its type. It then assigns the
 * bytes through virtual properties, so each subclass decodes Config, Bitmap1, ModoAttuatore and
 * the timers its own way. Order matters: Stato writes into Bitmap1 before Bitmap1 itself is
 * assigned, and the output module needs its type bits before ModoAttuatore is decoded.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using MellaRio;
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
	/// <summary>
	/// 	Gestisce un punto in un sistema AlvoTix <br />
	/// 	Implementa proprietà e metodologie per trattamento delle caratteristiche afferenti al punto<br />
	/// 	Viene inizializzata con il frame relativo alla configurazione puntuale che ci viene ritornata dalla base(via Mailbox) oppure via frame di Broadcast
	/// </summary>
	public class Punto
	{
		#region enums

		/// <summary>
		/// Values 0 to 14 are the point types Create dispatches on; _99_ERROR and any unlisted
		/// value fall through to Punto_00NonPresente.
		/// </summary>
		public enum Tipo_e : int
		{
			_00_Non_presente                = 0,
			_01_Rivelatore_Fumo             = 1,
			_02_Rivelatore_Calore           = 2,
			_03_Modulo_Uscita               = 3,
			_04_Concentratore               = 4,
			_05_Manuale                     = 5,
			_06_Ingresso_4_20mA             = 6,
			_07_Rivelatore_Lineare          = 7,
			_08_Rivelatore_Fumo_e_Calore    = 8,
			_09_Ingresso_Stabile            = 9,
			_10_Ingresso_impulsivo          = 10,
			_11_Rivelatore_Fumo_Calore_e_Gas = 11,
			_12_Ingresso_tirante_bagno      = 12,
			_13_Rivelatore_Gas              = 13,
			_14_Ingresso_stabile_con_sirena = 14,
			_99_ERROR                       = 15
		}

		#endregion


		#region constants

		public const String Default_Description = "";

		#endregion


		#region public members

		private string _Descrizione;
		/// <summary>
		/// The constructor assigns Peso = 1 through the clamping setter, so after construction this
		/// always holds 1 to 5.
		/// </summary>
		private byte _Peso;

		#endregion


		#region public properties

		/// <summary>
		///		Indice zero-based del punto all'interno dello BraviTor, viene settata contestualmente al punto quando questa ci viene consegnata.
		/// </summary>
		[JsonProperty(Order = -2)]
		public int ID { get; set; }

		/// <summary>
		///		Definisce il tipo del punto all'interno dello BraviTor
		/// </summary>
		[JsonProperty(Order = -2)]
		public PuntoType  Tipo { get; set; }

		/// <summary>
		///		Codice del firmware specifico associato al dispositivo
		/// </summary>
		[JsonProperty(Order = -2)]
		public virtual UInt16 CodiceFirmware { get; set; }
	   
		/// <summary>
		///		Descrizione associata al punto
		/// </summary>
		public string Descrizione
		{
			get
			{
				return _Descrizione;
			}
			set
			{
				if (value.Length < 33)
				{
					_Descrizione = value;
				}
				else
				{
					_Descrizione = value.Substring(0, 32);
				}
			}
		}
		
		/// <summary>
		///		indica se il punto è incluso (false) o escluso(true)
		/// </summary>
		public bool Escluso { get; set; }

		/// <summary>
		///		Indice(zero-Based) della linea di appartenenza  all'interno dello BraviTor
		/// </summary>
		public int Linea { get; set; }

		/// <summary>
		///		Indice della Zona di appartenenza all'interno dello BraviTor
		/// </summary>
		public virtual int Zona { get; set; }

		/// <summary>
		///		Array associato all'indice del gruppo di punti (GrpPunti) di appartenenza alla zona all'interno dello BraviTor
		/// </summary>
		public SortedSet<int> GrpPunti { get; set; }

		/// <summary>
		///		Posizione reale del punto nel contesto fisico
		/// </summary>
		public string Posizione { get; set; }

		/// <summary>
		///		flag che indica se il led del punto è lampeggiante(true) oppure no (false)
		/// </summary>
		public bool LedLampeggiante { get; set; }

		/// <summary>
		///		flag che indica se il led del punto ha lampeggio frequente(true) oppure no (false)
		/// </summary>
		public bool LedLampeggioFrequente { get; set; }

		#endregion


		#region instance methods

		//Virtual Function
		public virtual bool isInZone(int zone)
		{
			// A base point belongs to exactly one zone; the output module overrides this to test a
			// set of zones.
			return zone == this.Zona;
		}

		//Virtual Function
		public virtual bool isInGrpPunti(int grpPt)
		{
			// GrpPunti is created by the constructor; if it is later set to null, this throws.
			return this.GrpPunti.Contains(grpPt);
		}
		#endregion


		#region Serialized Value
		/// <summary>
		///		Definisce lo stato del punto mappandolo all'interno del firmware, mentre non sono mappati tutti gli stati disponibili per il fw
		/// 	solo: escluso, ed escluso in allarme.
		/// </summary>
		public virtual byte Stato
		{
			get
			{
				// Only exclusion is encoded: an excluded point reports 5 and every other point
				// reports 0.
				byte ret = 0;
				if (Escluso)
				{
					ret = 5;
				}
				else {
					ret = 0;
				}
				return ret;
			}
			set
			{
				// Any value other than 5 means included. For 5 the setter also ORs bit 0 into
				// Bitmap1. Bitmap1 is virtual, so the detector and concentrator overrides map that
				// bit back onto Escluso, the output module treats it as a type bit, and the base
				// class just stores the byte.
				if(value != 5)
				{
					Escluso = false;
				}
				else
				{
					Escluso = true;
					// Create assigns Bitmap1 after Stato, so the bit added here survives there
					// only if the Bitmap1 argument carries it too.
					Bitmap1 = (byte)(Bitmap1 | Utils.BIT0);
				}
			}
		}
		/// <summary>
		///		This property fill/retrive the firmware status with the bitmap used to serialize it
		/// </summary>
		public virtual byte Config
		{
			get
			{
				byte ret = 0;

				// Bit 0 holds the inverse of LedLampeggiante and bit 2 holds
				// LedLampeggioFrequente, matching the bits the setter reads back.
				ret = Utils.GetByte(!LedLampeggiante,  false, LedLampeggioFrequente, false, false, false, false, false);

				// Any Posizione other than exactly "B", including null or lowercase "b", leaves
				// bit 7 clear.
				if (Posizione == "B")
				{
					ret |= Utils.BIT7;
				}

				return ret;
			}
			set
			{
				// A clear bit 0 means blinking, so 0x00 turns LedLampeggiante on.
				LedLampeggiante = !Utils.IsBitSet(value, 0);
				LedLampeggioFrequente = Utils.IsBitSet(value, 2);

				// Posizione is always rewritten to "A" or "B" from bit 7, so other strings do not
				// survive a round trip.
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

		public virtual byte Peso
		{
			get
			{
				return _Peso;
			}
			set
			{
				// Clamps to 1..5: 0 becomes 1, 9 becomes 5 and 3 stays 3.
				if (value == 0)
				{
					_Peso = 1;
				}
				else if(value > 5)
				{
					_Peso = 5;
				}
				else
				{
					_Peso = value;
				}
			}
		}
		/// <summary>
		///		This property fill/retrive the firmware bitmap0 from where tthe fields needed are retrived.
		/// </summary>
		public virtual byte Bitmap0 { get; set; }
		
		/// <summary>
		///		This property fill/retrive the firmware bitmap1 from where tthe fields needed are retrived.
		/// </summary>
		public virtual byte Bitmap1 { get; set; }

		/// <summary>
		///		This property fill/retrive the firmware ModoAttuatore from where tthe fields needed are retrived.
		/// </summary>
		public virtual byte ModoAttuatore { get; set; }

		/// <summary>
		///		This property fill/retrive the firmware LocateInfo from where tthe fields needed are retrived.
		/// </summary>
		public virtual byte LocateInfo { get; set; }

		/// <summary>
		///		This property fill/retrive the firmware timer1/ms from where tthe fields needed are retrived.
		/// </summary>
		public virtual byte Timer1 { get; set; }

		/// <summary>
		///		This property fill/retrive the firmware timer2/s from where tthe fields needed are retrived.
		/// </summary>
		public virtual byte Timer2 { get; set; }

		/// <summary>
		///		This property fill/retrive the firmware measure1 from where tthe fields needed are retrived.
		/// </summary>
		public virtual byte Measure1 { get; set; }

		/// <summary>
		///		This property fill/retrive the firmware measure2 from where tthe fields needed are retrived.
		/// </summary>
		public virtual byte Measure2 { get; set; }


		/// <summary>
		///		only for combo devices of 9xx series
		///		set version number that the firmware has read/calculated for connected device
		/// </summary>
		public virtual byte ModuleFirmwareVersion { get; set; }

		#endregion

		#region constructors

		/// <summary>
		///		Linee Constructor.<br />
		///		Represents the Punti on the LOCAL Test System, it parse and split bitmask value to became instance properties.
		/// </summary>
		public Punto(int id)
		{
			this.ID                = id;
			// Tipo starts as _00_Non_presente; each subclass constructor then sets Tipo.Value to
			// its own type.
			this.Tipo              = new PuntoType();
			this.CodiceFirmware    = 0;
			this.Descrizione       = Default_Description;

			this.Escluso           = false;
			this.Linea             = 0;
			// Zona is virtual, so for Punto_03ModuloUscita this reaches its override before that
			// class has created its Zone collection, and the value is dropped.
			this.Zona              = MellaRio.Data_Zone.Default_Zone;
			this.GrpPunti          = new SortedSet<int>();
			this.Posizione         = "A";
			// Both LED flags start true, which Config encodes as bit 0 clear and bit 2 set.
			this.LedLampeggiante   = true;
			this.LedLampeggioFrequente = true;
			this.Peso			   = 1;
			this.ModuleFirmwareVersion = 0;
		}
		#endregion


		#region public static

		/// <summary>
		///		Metodo di Helpers per la Create, ci restituisce la sua classe specifica
		/// </summary>
		/// <param name="ID">codice identificativo del punto all'interno dello BraviTor</param>		
		/// <param name="Type">tipo del punto che andiamo a definire</param>
		/// <param name="State">stato di inclusione / esclusione del punto</param>
		/// <param name="Zone">zona a cui il punto appartiene</param>
		/// <param name="Config">configurazione bitmask dei punto</param>
		/// <param name="Weight">peso del punto, default = 1</param>
		/// <param name="Bitmap0">bitmap per gestione logica</param>
		/// <param name="Bitmap1">bitmap per gestione logica</param>		
		/// <param name="FWCode">codice operazionale del punto</param>
		/// <param name="FWVersion">release dell'operazionale del punto</param>
		/// <returns>classe degli oggetti di tipo: Punto_01..13</returns>
		public static Punto Create(
				  int        ID
				, byte       Linea_IDX
				, Tipo_e     Tipo
				, byte       State
				, UInt16     Zona
				, byte       Config
				, byte       Peso
				, byte       Bitmap0
				, byte       Bitmap1
				, byte       ModoAttuatore
				, byte       LocateInfo
				, byte       Measure1
				, byte       Measure2
				, byte       Timer1
				, byte       Timer2
				, UInt16     FWCode
				, byte       FWVersion

			)
		{
			// The chain picks the subclass from Tipo. Types with no branch, such as _99_ERROR or a
			// cast value like 20, become Punto_00NonPresente and so report IsPresent false.
			Punto pPunto;
			if (Tipo == Tipo_e._01_Rivelatore_Fumo)
			{
				pPunto = new Punto_01RivelatoreFumo(ID);
			}
			else if (Tipo == Tipo_e._02_Rivelatore_Calore)
			{
				pPunto = new Punto_02RivelatoreCalore(ID);
			}
			else if (Tipo == Tipo_e._03_Modulo_Uscita)
			{
				pPunto = new Punto_03ModuloUscita(ID);
			}
			else if (Tipo == Tipo_e._04_Concentratore)
			{
				pPunto = new Punto_04Concentratore(ID);
			}
			else if (Tipo == Tipo_e._05_Manuale)
			{
				pPunto = new Punto_05Manuale(ID);
			}
			else if (Tipo == Tipo_e._13_Rivelatore_Gas)
			{
				pPunto = new Punto_13RivelatoreGas(ID);
			}
			else if (Tipo == Tipo_e._07_Rivelatore_Lineare)
			{
				pPunto = new Punto_07RivelatoreLineare(ID);
			}
			else if (Tipo == Tipo_e._08_Rivelatore_Fumo_e_Calore)
			{
				pPunto = new Punto_08RivelatoreFumoCalore(ID);
			}
			else if (Tipo == Tipo_e._09_Ingresso_Stabile)
			{
				pPunto = new Punto_09IngressoStabile(ID);
			}
			else if (Tipo == Tipo_e._10_Ingresso_impulsivo)
			{
				pPunto = new Punto_10IngressoImpulsivo(ID);
			}
			else if (Tipo == Tipo_e._11_Rivelatore_Fumo_Calore_e_Gas)
			{
				pPunto = new Punto_11RivelatoreFumoCaloreGas(ID);
			}
			else if (Tipo == Tipo_e._12_Ingresso_tirante_bagno)
			{
				pPunto = new Punto_12IngressoTiranteBagno(ID);
			}
			else if (Tipo == Tipo_e._06_Ingresso_4_20mA)
			{
				pPunto = new Punto_06Ingresso4_20mA(ID);
			}
			else if (Tipo == Tipo_e._14_Ingresso_stabile_con_sirena)
			{
				pPunto = new Punto_14IngressoStabileConSirena(ID);
			}
			else
			{
				pPunto = new Punto_00NonPresente(ID);
			}

			pPunto.CodiceFirmware = FWCode;
			pPunto.ModuleFirmwareVersion = FWVersion;
			// Stato goes first because its setter may OR bit 0 into Bitmap1, which the Bitmap1
			// assignment below then replaces with the record's own byte.
			pPunto.Stato = State;
			pPunto.Linea = Linea_IDX;
			// Non-present points always get Data_Zone.Default_Zone, whatever Zona says. Output
			// modules are skipped, so the record's Zona is not added to their zone collection.
			if (pPunto.Tipo.Value == Tipo_e._00_Non_presente)
			{
				pPunto.Zona = MellaRio.Data_Zone.Default_Zone;
			}
			else if(pPunto.Tipo.Value != Tipo_e._03_Modulo_Uscita)
			{
				pPunto.Zona = Zona;
			}

			// For the output module, Config bit 5 can only set Tipo_C; the Bitmap1 assignment
			// below then sets MUTipo from its own bits, so Bitmap1 wins.
			pPunto.Config = Config;
			// Peso passes through the clamp, so a weight byte of 0 becomes 1.
			pPunto.Peso = Peso;
			pPunto.Bitmap0 = Bitmap0;
			// Must come before ModoAttuatore: the output module reads MUTipo, set from these bits,
			// to decide whether to offset the actuator mode.
			pPunto.Bitmap1 = Bitmap1;
			pPunto.ModoAttuatore = ModoAttuatore;
			pPunto.LocateInfo = LocateInfo;
			pPunto.Measure1 = Measure1;
			pPunto.Measure2 = Measure2;
			pPunto.Timer1 = Timer1;
			pPunto.Timer2 = Timer2;

			return pPunto;
		}

		#endregion


		#region public instance methdos

		/**
		 * Create a shallow copy of Punto object.
		 */
		/// <summary>
		///		Create a shallow copy of the Punto Object
		/// </summary>
		/// <returns>shallow copy of the Punto object with the exact same parameter values</returns>
		public Punto ShallowCopy()
		{
			// The copy and the original share the same GrpPunti set and Tipo object, so adding a
			// group to one, or changing its Tipo.Value, also changes the other.
			return (Punto)this.MemberwiseClone();
		}

		/// <summary>
		///		metodo booleano di supporto che ci restituisce true quando il dispositivo è presente all'interno dello BraviTor, false quando negativo
		///		questo ci permette di separare tra dispositivi presenti(configurati) all'interno dello BraviTor e quelli che BraviTor configura dinamicamente.
		///		essendo una funzione sui tipi è didfferente dalla chiamata dello stato del dispositivo
		/// </summary>
		/// <returns>true quando il punto all'interno dello BraviTor è presente</returns>
		public bool IsPresent()
		{
			// Depends only on the type, not on Escluso or Stato: an excluded smoke detector is
			// still present.
			bool bOut = false;

			if (Tipo.Value == Tipo_e._00_Non_presente)
			{
				bOut = false;
			}
			else
			{
				bOut = true;
			}

			return bOut;
		}
		#endregion
	}
}
