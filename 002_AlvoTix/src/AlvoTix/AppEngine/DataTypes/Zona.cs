/*
 * Models one alarm zone: its type and mode, a description capped at 32 characters, an exclusion
 * flag, sensor and button delays, a weight, two sets of three alarm timer bytes and two status
 * bytes. The State byte is a view over Esclusa, and the fire and technical subclasses override
 * Bitmap1 to pack their own flags. Create picks the subclass from the type, then overwrites fields
 * with byte-sized inputs, so subclass constructor defaults survive only for fields it does not
 * set. Type and mode names come from ZonaTipoType and ZonaModoType, and the short code comes from
 * a fixed (type, mode) table.
 */
using LibFAPDataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using MellaRio;

namespace AlvoTix.AppEngine.DataTypes
{
    public class Zona
    {
        public const string Default_Description = "";
        public const Tipo_e Default_Type = Tipo_e._01_Antincendio;
        public const Modo_e Default_Mode = Modo_e.SingoloConsenso;

        public int ID { get; set; }
        public Tipo_e Tipo { get; set; }
        public Modo_e Modo { get; set; }

        private string _Descrizione;
        public string Descrizione { 
            get { return _Descrizione; } 
            set { 
                // Keeps at most 32 characters: a 40-character value is cut to its first 32, and 32
                // or fewer are stored as given. A null value throws on Length.
                if(value.Length < 33)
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
        /// Backs the State byte: true here reads back as State 0.
        /// </summary>
        public bool Esclusa { get; set; }
        public int RitardoSensori { get; set; }
        public int RitardoPulsante { get; set; }
        public int Peso { get; set; }
        public bool Temporizzata { get; set; }

        /// <summary>
        /// Both constructors set these timers to 0, 1, 3 for the first alarm and to 0, 2, 5 for the
        /// second.
        /// </summary>
        public byte T0_Allarme1 { get; set; }
        public byte T1_Allarme1 { get; set; }
        public byte T2_Allarme1 { get; set; }
        public byte T0_Allarme2 { get; set; }
        public byte T1_Allarme2 { get; set; }
        public byte T2_Allarme2 { get; set; }

        public enum Modo_e
        {
            Alarm1,
            SingoloConsenso,
            SingoloConsensoConTimer,
            MultiploConsenso,
            MultiploConsensoConTimer,
            MultiploConsensoConReset,
            Hotel,
            _99_ERROR
        }

        public enum Tipo_e
        {
            _01_Antincendio = 1,
            _02_Tecnologico = 2,
            _99_ERROR = 3
        }

        /// <summary>
        /// State 1 means not excluded and 0 means excluded. On write, any non-zero value, for
        /// example 7, clears Esclusa and reads back as 1, so the byte does not round-trip.
        /// </summary>
        public virtual byte State
        {
            get
            {
                byte r = 0;
                if (this.Esclusa == false)
                {
                    r = 1;
                }
                else
                {
                    r = 0;
                }

                return r;
            }
            set
            {
                if (value == 0)
                {
                    this.Esclusa = true;
                }
                else
                {
                    this.Esclusa = false;
                }
            }
        }

        public virtual byte Bitmap0 { get; set; }

        /// <summary>
        /// Plain storage here. Both subclasses replace Bitmap1 with a view computed from their own
        /// flags.
        /// </summary>
        public virtual byte Bitmap1 { get; set; }

        /// <summary>
        /// Maps each (type, mode) pair to a two-character code. Pairs not listed, such as a fire
        /// zone in Alarm1 or MultiploConsensoConReset, have no entry.
        /// </summary>
        static readonly Dictionary<(Tipo_e, Modo_e), string> ShortName = new Dictionary<(Tipo_e, Modo_e), string>()
        {
            { (Tipo_e._01_Antincendio, Modo_e.SingoloConsenso), "A2" },
            { (Tipo_e._01_Antincendio, Modo_e.SingoloConsensoConTimer), "A3" },
            { (Tipo_e._01_Antincendio, Modo_e.MultiploConsenso), "A4" },
            { (Tipo_e._01_Antincendio, Modo_e.MultiploConsensoConTimer), "A5" },
            { (Tipo_e._01_Antincendio, Modo_e.Hotel), "A7" },
            { (Tipo_e._01_Antincendio, Modo_e._99_ERROR), "NA" },

            { (Tipo_e._02_Tecnologico, Modo_e.Alarm1), "T1" },
            { (Tipo_e._02_Tecnologico, Modo_e.SingoloConsenso), "T2" },
            { (Tipo_e._02_Tecnologico, Modo_e.SingoloConsensoConTimer), "T3" },
            { (Tipo_e._02_Tecnologico, Modo_e.MultiploConsenso), "T4" },
            { (Tipo_e._02_Tecnologico, Modo_e.MultiploConsensoConTimer), "T5" },
            { (Tipo_e._02_Tecnologico, Modo_e.MultiploConsensoConReset), "T6" },
            { (Tipo_e._02_Tecnologico, Modo_e._99_ERROR), "NA" },
        };

        /// <summary>
        /// Group zone numbers this zone belongs to, kept sorted and without duplicates. Both
        /// constructors start it empty.
        /// </summary>
        public SortedSet<int> GrpZone { get; set; }
        public virtual bool isInGrpZone(int grpZn)
        {
            return GrpZone.Contains(grpZn);
        }

        /// <summary>
        /// Takes its ID from Data_Zone.Default_Zone and otherwise sets the same defaults as the ID
        /// constructor.
        /// </summary>
        public Zona()
        {
            this.ID = Data_Zone.Default_Zone;
            this.Descrizione = Default_Description;
            this.Modo = Default_Mode;
            this.Tipo = Default_Type;
            this.GrpZone = new SortedSet<int>();
            this.RitardoSensori = 1;
            this.RitardoPulsante = 1;
            this.Peso = 1;
            this.Temporizzata = false;
            this.T0_Allarme1 = 0;
            this.T1_Allarme1 = 1;
            this.T2_Allarme1 = 3;
            this.T0_Allarme2 = 0;
            this.T1_Allarme2 = 2;
            this.T2_Allarme2 = 5;
        }

        public Zona(int ID)
        {
            this.ID = ID;
            this.Descrizione = Default_Description;
            this.Modo = Default_Mode;
            this.Tipo = Default_Type;
            this.GrpZone = new SortedSet<int>();
            this.RitardoSensori = 1;
            this.RitardoPulsante = 1;
            this.Peso = 1;
            this.Temporizzata = false;
            this.T0_Allarme1 = 0;
            this.T1_Allarme1 = 1;
            this.T2_Allarme1 = 3;
            this.T0_Allarme2 = 0;
            this.T1_Allarme2 = 2;
            this.T2_Allarme2 = 5;
        }

        /// <summary>
        /// Creates the subclass chosen by Type with ID + 1, so a zero-based index 0 becomes zone 1.
        /// State goes through the setter that sets Esclusa, and Bitmap1 goes through the subclass
        /// setter that unpacks flags.
        /// </summary>
        public static Zona Create(int ID, Zona.Tipo_e Type, byte State, Modo_e Mode, byte Weight, byte Bitmap0, byte Bitmap1,
                                  byte SensorDelay, byte ButtonDelay)
        {
            Zona z = null;

            if (Type == Tipo_e._01_Antincendio)
            {
                z = new Zona_01Antincendio(ID + 1);
            }
            else if (Type == Tipo_e._02_Tecnologico)
            {
                z = new Zona_02Tecnologica(ID + 1);

            }

            // Bitmap1 is assigned after the constructor has run, so flags unpacked from it, such
            // as Temporizzata, replace the constructor defaults.
            z.Tipo = Type;
            z.State = State;
            z.Modo = Mode;
            z.Peso = Weight;
            z.Bitmap0 = Bitmap0;
            z.Bitmap1 = Bitmap1;
            z.RitardoSensori = SensorDelay;
            z.RitardoPulsante = ButtonDelay;

            return z;
        }

        // restituisce una copia sfoltita dell'oggetto
        public Zona ShallowCopy()
        {
            // MemberwiseClone shares the GrpZone set between the copy and the original, so a group
            // added to one shows in both.
            return (Zona)this.MemberwiseClone();
        }
        // restituisce il nome del tipo
        public string GetTypeName()
        {
            return ZonaTipoType.GetName(Tipo);
        }

        // restituisce il nome "corto" del tipo (es A2, T2)
        public string GetShortName()
        {
            // Indexes the table directly, so a pair with no entry throws KeyNotFoundException. The
            // static overload below returns an empty string instead.
            return ShortName[(Tipo, Modo)];
        }

        public static string GetShortName(Tipo_e t, Modo_e m)
        {
            try
            {
                return ShortName[(t, m)];
            }
            catch
            {
                return "";
            }
        }

        public string GetModeName()
        {
            // Delegates to ZonaModoType.GetName, which throws for a mode that has no name entry.
            return ZonaModoType.GetName(Modo);
        }
    }
}
