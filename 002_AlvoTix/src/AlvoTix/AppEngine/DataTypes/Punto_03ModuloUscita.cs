/*
 * Output module point that drives terminals from one or more zones and packs its type, activation
 * mode, terminal and flags into the Config, Bitmap1 and ModoAttuatore bytes. Unlike other points
 * it keeps a collection of zones, so the Zona setter adds and the getter reports the collection's
 * Min. Config can only mark Tipo_C, Bitmap1 rewrites the whole type, and ModoAttuatore is decoded
 * by type. So the bytes must be assigned in the order Punto.Create uses: Config, then Bitmap1,
 * then ModoAttuatore.
 */
using System;
using System.Collections.Generic;
using LibFAPDataModel;
using MellaRio;

namespace AlvoTix.AppEngine.DataTypes
{
	/// <summary>
	///		Concrete istance of Modulo Uscita Punto
	/// </summary>
	public class Punto_03ModuloUscita : Punto, IIOM500
	{
		#region enums

		/// <summary>
		///		Enum for plenty states of device
		/// </summary>
		public enum Modo_e : byte
		{
			/// <summary>
			/// The four modes fill exactly two bits, which Config carries in bits 3 and 4.
			/// </summary>
			Zero = 0,
			Uno  = 1,
			Due  = 2,
			Tre  = 3
		}

		/// <summary>
		///		Enum Types of Module
		/// </summary>
		public enum ModuloUscitaTipo_e : byte
		{
			/// <summary>
			///		Modulo con solo morsetti di allarme
			/// </summary>
			Tipo_C = 0x01,
			/// <summary>
			///		Modulo con solo morsetti di guasto/manutenzione
			/// </summary>
			Tipo_G = 0x02,
			/// <summary>
			///		Modulo con solo morsetti ausiliari
			/// </summary>
			Tipo_J = 0x04,
			/// <summary>
			///		Modulo che supporta per la doppia attivazione solo ausiliari
			/// </summary>
			Tipo_T = 0x08
		}

		/// <summary>
		///		Attivazione Morsetti
		/// </summary>
		public enum Attivazione_e : byte
		{
			/// <summary>
			/// Values run 1 to 4; for Tipo_J modules the ModoAttuatore setter adds 3 to the raw
			/// byte, so 0 and 1 land on Guasto and Manutenzione.
			/// </summary>
			Allarme1     = 0x01,
			Allarme2     = 0x02,
			Guasto       = 0x03,
			Manutenzione = 0x04

		}

		/// <summary>
		///		Enum tipologie di attivazione temporalizato
		/// </summary>
		public enum AttivazionteTemporizzata_e : Byte
		{
			NO_TIME_ACT    = 0x00,
			T0_ON          = 0x01,
			T1_ON          = 0x02,
			T2_ON          = 0x03,
			T0_ON_T1_OFF   = 0x04,
			T0_ON_T2_OFF   = 0x05,
			T1_ON_T2_OFF   = 0x06,
			T0_OFF         = 0x07,
			T0_OFF_T1_ON   = 0x08,
			T0_OFF_T2_ON   = 0x09,
			T0_OFF_T1_ON_T2_OFF = 0x0A
		}

		/// <summary>
		///		Modalita acustica
		/// </summary>
		public enum ModoAcustico_e : byte
		{
			Sweep          = 0x00,
			Bitonale       = 0x01,
			Intermittente  = 0x02,
			Continuo       = 0x03
		}

		/// <summary>
		///		Volume delle sirene
		/// </summary>
		public enum Volume_e : byte
		{
			Spento         = 0x00,
			Minimo         = 0x01,
			Medio          = 0x02,
			Massimo        = 0x03
		}

		/// <summary>
		///		Potenza emessa
		/// </summary>
		public enum PotenzaEm_e : byte
		{
			Bassa          = 0x00,
			Alta           = 0x01
		}

		/// <summary>
		///		Ripetizione lampeggio
		/// </summary>
		public enum RipLampeggio_e : byte
		{
			Rip1sec        = 0x00,
			Rip2sec        = 0x01
		}
		#endregion

		#region public properties

		/// <summary>
		///		flag che indica se l'allarme è singolo(false) o ripetuto (true)
		/// </summary>
		public bool RipetizioneAllarme { get; set; }

		/// <summary>
		///		Definizione di tipo di morsetto di uscita
		/// </summary>
		public ModuloUscitaType MUTipo { get; set; }

		/// <summary>
		///		Definizione del morsetto di uscita attivato
		/// </summary>
		public AttivazioneType MUAttivazione { get; set; }
		
		/// <summary>
		///		Modalita di attivazione del morsetto d'uscita
		/// </summary>
		public ModoType MUModo { get; set; }

		/// <summary>
		///		flag morsetto Silenziabile
		/// </summary>
		public bool Silenziabile { get; set; }

		/// <summary>
		/// Carried in bit 7 of Bitmap1.
		/// </summary>
		public bool IsIOM500 { get; set; }

		/// <summary>
		///		Flag per le IOM500 che indica se la scheda è la prima della pletora
		/// </summary>
		public bool IsIOM500_First { get; set; }

		/// <summary>
		///		flag morsetto Alimentato DA Alimentazione Esterna
		///		e.g. Sirene
		/// </summary>
		public bool PresenzaAlimentazioneEsterna { get; set; }

		/// <summary>
		///		flag indica il funzionamento del modulo
		///		false - indica che il tipo di attivazione del morsetto è singolo alla ricezione della zona
		///		true  - indica che al ricezione delle singole zone il morsetto viene attivato, ma anche ogni qual volta 
		///				le zone si attivo tutte insieme nel modulo i morsetti vengono attivati
		/// </summary>
		public bool MasterAlarm { get; set; }

		/// <summary>
		///		tempo di massima di stabilizzazione fisica del dispositivo esterno
		/// </summary>
		public byte TempoHoldOff { get; set; }

		/// <summary>
		///		Tempo minimo di attivazione del dispositivo esterno
		/// </summary>
		public byte TempoFeedback { get; set; }

		/// <summary>
		///		Controllo del morsetto di attivazione, se il morsetto è sotto controllo, ma non attivato entro 
		///		il tempo calcolato useremo il guasto energetico del pannello.
		/// </summary>
		public bool ControlloAttivazione { get; set; }

		/// <summary>
		///		Indica se nel modulo tutti gli allarmi verranno attivati con lo stesso tempo di evactuation o si 
		///		tratta di una evacuazione isolata.
		/// </summary>
		public bool AttivazioneAllarmiSeparata { get; set; }
		
		/// <summary>
		///		flag da utilizzare in caso di presenza di SIRENA SYNCRO (attualmente inutilizzata in RenbefenWin64)
		/// </summary>
		public bool AttivazioneSyncro { get; set; }

		/// <summary>
		///		Volume sonoro che il dispositivo esterno dovrebbe avere (sirene)
		/// </summary>
		public VolumeType Volume {get; set; }
		
		/// <summary>
		///		Indica se il dispositivo esterno (campana) dovrebbe generare un lampegio di base mentre il modulo mantiene il morsetto attivato
		/// </summary>
		public bool LampeggioBase { get; set; }

		/// <summary>
		///		Modalita acustica del dispositivo esterno
		/// </summary>
		public ModoAcusticoType ModoAcustico { get; set; }

		/// <summary>
		///		Potenza emessa dal dispositivo esterno
		/// </summary>
		public PotenzaEmType PotenzaEmessa { get; set; }

		/// <summary>
		///		Ripetizione del lampeggio del dispositivo esterno
		/// </summary>
		public RipLampeggioType RipetizioneLampeggio { get; set; }

		public override int Zona
		{
			get
			{
				// With no zones the module reports Data_Zone.Default_Zone; otherwise it reports
				// the collection's Min.
				if ((Zone != null) && (Zone.Count > 0))
				{
					return Zone.Min;
				}
				return Data_Zone.Default_Zone;
			}
			set
			{
				// Adds rather than replaces. The null check matters during construction: the base
				// Punto constructor assigns Zona before this class creates Zone, so that value is
				// dropped and the collection starts empty.
				if (Zone != null) Zone.Add(value);
			}
		}

		public override bool isInZone(int zone)
		{
			// Tests membership in the whole collection rather than the single value Zona returns.
			return Zone.Contains(zone);
		}

		public MyDictionary Zone { get; set; }
			
		public SortedSet<int> GrpZone   { get; set; }
			
		//Virtual Function
		public virtual bool isInGrpZone(int grpzone)
		{
			// GrpZone is created by the constructor; if it is later set to null, this throws.
			return this.GrpZone.Contains(grpzone);
		}
		#endregion

		#region Serialized Value

		public override byte Config
		{
			get
			{
				byte bmConfig = 0;
				// Config bit 5 is set only for Tipo_C modules, whatever the other flags are.
				bool onlyNA = false;


				if (MUTipo.Value == ModuloUscitaTipo_e.Tipo_C)
				{
					onlyNA = true;
				}

				if (Posizione == "B")
				{
					bmConfig |= Utils.BIT7;
				}

				// The two low bits of MUModo become Config bits 3 and 4; for example, Modo_e.Tre
				// sets both.
				bool onCondition1   = Utils.IsBitSet((byte)MUModo.Value, 0);
				bool onCondition2   = Utils.IsBitSet((byte)MUModo.Value, 1);

				// With the constructor defaults (Tipo_C, mode Zero, blinking LED, frequent blink,
				// repeated alarm, no external supply, Posizione A), the byte is 0x26: bits 1, 2
				// and 5.
				bmConfig |= Utils.GetByte(!LedLampeggiante,
										this.RipetizioneAllarme,
										LedLampeggioFrequente,
										onCondition1,
										onCondition2,
										onlyNA,
										this.PresenzaAlimentazioneEsterna,
										false);

				return bmConfig;
			}
			set
			{
				LedLampeggiante       = !Utils.IsBitSet(value, 0);
				LedLampeggioFrequente = Utils.IsBitSet(value, 2);
				RipetizioneAllarme    = Utils.IsBitSet(value, 1);

				// Rebuilds the mode from bits 3 and 4 into a 0..3 value: bit 3 alone gives Uno,
				// and both give Tre.
				byte onCondition = Utils.GetByte(Utils.IsBitSet(value, 3), 
												Utils.IsBitSet(value, 4), 
												false,
												false,
												false,
												false,
												false,
												false);

				MUModo.Value		  = (Modo_e)onCondition;

				PresenzaAlimentazioneEsterna = Utils.IsBitSet(value, 6);

				// A clear bit 5 leaves MUTipo untouched, so this setter can mark a module Tipo_C
				// but never unmark it; Bitmap1 sets the full type.
				if (Utils.IsBitSet(value, 5))
				{
					MUTipo.Value = ModuloUscitaTipo_e.Tipo_C;
				}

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
				// Only the low three type bits are packed, so Tipo_C, Tipo_G and Tipo_J are
				// carried, while Tipo_T (0x08) has no bit here and packs as 0.
				byte tipo = (byte)MUTipo.Value;
				// Layout: bits 0-2 type, bit 3 MasterAlarm, bit 4 Silenziabile, bits 5-6 clear,
				// bit 7 IsIOM500. The constructor defaults give 0x11.
				return Utils.GetByte(
								Utils.IsBitSet(tipo, 0), 
								Utils.IsBitSet(tipo, 1), 
								Utils.IsBitSet(tipo, 2),
								this.MasterAlarm,
								this.Silenziabile,
								false,
								false,
								this.IsIOM500);
			}
			set
			{
				// The three bits are cast to the enum without checking, so 0x04 gives Tipo_J but
				// 0x03 gives a value that matches no member.
				var tipo = Utils.GetByte(Utils.IsBitSet(value, 0),
									Utils.IsBitSet(value, 1),
									Utils.IsBitSet(value, 2)
									, false
									, false
									, false
									, false
									, false
									);
				MUTipo.Value  = (ModuloUscitaTipo_e)tipo;
				this.MasterAlarm     = Utils.IsBitSet(value, 3);
				this.Silenziabile    = Utils.IsBitSet(value, 4);
				this.IsIOM500        = Utils.IsBitSet(value, 7);
			}
		}

		public override byte ModoAttuatore
		{
			get
			{
				// For Tipo_J the 3 added by the setter is subtracted again, so a raw 1 reads back
				// as 1.
				if (MUTipo.Value == ModuloUscitaTipo_e.Tipo_J)
				{
					return (byte)(MUAttivazione.Value - 3);
				}
				return (byte)MUAttivazione.Value;
			}
			set
			{
				// Depends on MUTipo being current, which Punto.Create ensures by assigning Bitmap1
				// first. The sum wraps within a byte, so 253 becomes 0.
				if (MUTipo.Value == ModuloUscitaTipo_e.Tipo_J)
				{
					MUAttivazione.Value = (Attivazione_e)(byte)(value + 3);
				}
				else
				{
					MUAttivazione.Value = (Attivazione_e)value;
				}
					
			}
		}

		public override byte Timer1
		{
			get
			{
				// Timer1 is stored as TempoHoldOff, so setting either one changes both.
				return TempoHoldOff;
			}
			set
			{
				TempoHoldOff = value;
			}
		}

		public override byte Timer2
		{
			get
			{
				// Timer2 is stored as TempoFeedback, so the two always hold the same value.
				return TempoFeedback;
			}
			set
			{
				TempoFeedback = value;
			}
		}

		#endregion

		#region constructors

		/// <summary>
		///		Constructor declaring the TIPO of the Punto to be 03
		/// </summary>
		public Punto_03ModuloUscita(Int32 id) : base(id)
		{
			Tipo.Value                  = Punto.Tipo_e._03_Modulo_Uscita;
			// The type wrappers and zone sets must exist before the Value assignments below and
			// before Config or Bitmap1 is touched, since those read and write through them.
			MUTipo                      = new ModuloUscitaType();
			MUModo                      = new ModoType();
			MUAttivazione               = new AttivazioneType();
			Volume                      = new VolumeType();
			ModoAcustico                = new ModoAcusticoType();
			PotenzaEmessa               = new PotenzaEmType();
			RipetizioneLampeggio        = new RipLampeggioType();
			// Zone is created only now, after the base constructor's Zona assignment was dropped,
			// so a new module starts with no zones and Zona reports Data_Zone.Default_Zone.
			Zone                        = new MyDictionary();
			GrpZone                     = new SortedSet<int>();

			LedLampeggiante             = true;
			RipetizioneAllarme          = true;
			LedLampeggioFrequente       = true;
			// Defaults are type Tipo_C, mode Zero and terminal Allarme2, silenceable, with both
			// timers at 0.
			MUTipo.Value                = ModuloUscitaTipo_e.Tipo_C;
			MUModo.Value                = Modo_e.Zero;
			MUAttivazione.Value         = Attivazione_e.Allarme2;
			Silenziabile                = true;
			PresenzaAlimentazioneEsterna= false;
			MasterAlarm                 = false;
			TempoHoldOff                = 0;
			TempoFeedback               = 0;
			ControlloAttivazione        = false;
			AttivazioneAllarmiSeparata  = false;
			AttivazioneSyncro           = false;
			Volume.Value                = Volume_e.Massimo;
			LampeggioBase               = false;
			ModoAcustico.Value          = ModoAcustico_e.Intermittente;
			PotenzaEmessa.Value         = PotenzaEm_e.Bassa;
			RipetizioneLampeggio.Value  = RipLampeggio_e.Rip2sec;
		}
		#endregion
	}
}
