/*
 * Pulse input point. Config holds the LED flags, alarm repetition, local reset in bit 3, reset
 * output in bit 4 and the A/B position in bit 7. Bitmap1 holds exclusion, delay reset and master
 * alarm in bits 0 to 2. Only Timer1 is mapped, to TempoReset.
 */
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
    public class Punto_10IngressoImpulsivo : Punto
    {
        public bool RipetizioneAllarme { get; set; }
        public bool AzzeraRitardo { get; set; }
        public bool MasterAlarm { get; set; }
        public bool UscitaReset { get; set; }
        public byte TempoReset { get; set; }
        public bool ResetLocale { get; set; }

        public override byte Config
        {
            get
            {
                byte r = 0;
                // For example, the defaults with ResetLocale set and position B give 0x02 | 0x04 |
                // 0x08 | 0x10 | 0x80 = 0x9E.
                r = Utils.GetByte(!LedLampeggiante, RipetizioneAllarme, LedLampeggioFrequente, ResetLocale, UscitaReset, false, false, false);

                if (Posizione == "B")
                    r = (byte)(r | Utils.BIT7);
                return r;
            }
            set
            {
                LedLampeggiante = !Utils.IsBitSet(value, 0);
                RipetizioneAllarme = Utils.IsBitSet(value, 1);
                LedLampeggioFrequente = Utils.IsBitSet(value, 2);
                ResetLocale = Utils.IsBitSet(value, 3);
                UscitaReset = Utils.IsBitSet(value, 4);
                if (Utils.IsBitSet(value, 7))
                    Posizione = "B";
                else
                    Posizione = "A";
            }
        }

        public override byte Bitmap1 
        { 
            get => Utils.GetByte(Escluso, AzzeraRitardo, MasterAlarm, false, false, false, false, false); 
            set
            {
                Escluso = Utils.IsBitSet(value, 0);
                AzzeraRitardo = Utils.IsBitSet(value, 1);
                MasterAlarm = Utils.IsBitSet(value, 2);
            }
        }

        /// <summary>
        /// Timer2 is not overridden here, so it stays with the base class.
        /// </summary>
        public override byte Timer1 { get => TempoReset; set => TempoReset = value; }

        public Punto_10IngressoImpulsivo(int id) : base(id)
        {
            Tipo.Value = Tipo_e._10_Ingresso_impulsivo;
            Peso = 1;
            RipetizioneAllarme = true;
            LedLampeggiante = true;
            LedLampeggioFrequente = true;
            TempoReset = 1;
            AzzeraRitardo = false;
            MasterAlarm = false;
            UscitaReset = true;
            // TempoReset is 3 once construction ends, so Timer1 reads 3 on a new point.
            TempoReset = 3;
            ResetLocale = false;
        }
    }
}
