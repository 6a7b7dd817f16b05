/*
 * Stable input point that can be flagged as an IOM500 module. Config packs the LED behaviour,
 * alarm repetition, single or multiple threshold in bit 3, reset output in bit 4 and the A/B
 * position in bit 7. Bitmap1 packs exclusion, delay reset, master alarm and the IOM500 flag in bit
 * 7. Timer1 and Timer2 expose the reset and restore times directly.
 */
using System;
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
    public class Punto_09IngressoStabile : Punto,IIOM500
    {
        public enum Soglia_e : byte { Singola = 0, Multipla = 1 }
        public bool RipetizioneAllarme { get; set; }
        public bool AzzeraRitardo { get; set; }
        public bool MasterAlarm { get; set; }
        public Soglia_e Soglia { get; set; }

        public bool IsIOM500 { get; set; }
        public bool IsIOM500_First { get; set; }

        public bool UscitaReset { get; set; }
        public byte TempoReset { get; set; }
        public byte TempoRipristino { get;set; }


        public override byte Config
        {
            get
            {
                byte r = 0;
                // Soglia becomes bit 3 through its byte value: Singola (0) clears it and Multipla
                // (1) sets it. With the constructor defaults and position A the byte is 0x02 |
                // 0x04 | 0x10 = 0x16.
                r = Utils.GetByte(!LedLampeggiante, RipetizioneAllarme, LedLampeggioFrequente, Convert.ToBoolean((byte)Soglia), UscitaReset, false, false, false);

                if (Posizione == "B")
                    r = (byte)(r | Utils.BIT7);
                return r;
            }
            set
            {
                LedLampeggiante = !Utils.IsBitSet(value, 0);
                RipetizioneAllarme = Utils.IsBitSet(value, 1);
                LedLampeggioFrequente = Utils.IsBitSet(value, 2);
                // Convert.ToByte of the bit gives 0 or 1, so only the two declared Soglia_e values
                // can result.
                Soglia = (Soglia_e)Convert.ToByte(Utils.IsBitSet(value, 3));
                UscitaReset = Utils.IsBitSet(value, 4);
                if (Utils.IsBitSet(value, 7))
                    Posizione = "B";
                else
                    Posizione = "A";
            }
        }

        public override byte Bitmap1 
        { 
            // IsIOM500 occupies the top bit, apart from the three low flag bits; bits 3 to 6 stay
            // zero.
            get => Utils.GetByte(Escluso, AzzeraRitardo, MasterAlarm, false, false, false, false, IsIOM500); 
            set
            {
                Escluso = Utils.IsBitSet(value, 0);
                AzzeraRitardo = Utils.IsBitSet(value, 1);
                MasterAlarm = Utils.IsBitSet(value, 2);
                IsIOM500 = Utils.IsBitSet(value, 7);
            }
        }

        public override byte Timer1 { get => TempoReset; set => TempoReset=value; }
        public override byte Timer2 { get => TempoRipristino; set => TempoRipristino=value; }

        public Punto_09IngressoStabile(int id) : base(id)
        {
            Tipo.Value = Tipo_e._09_Ingresso_Stabile;
            TempoReset = 1;
            RipetizioneAllarme = true;
            LedLampeggiante = true;
            LedLampeggioFrequente = true;
            AzzeraRitardo = false;
            MasterAlarm = false;
            Soglia = Soglia_e.Singola;
            UscitaReset = true;
            // TempoReset is 3 once construction ends, so Timer1 reads 3 on a new point.
            TempoReset = 3;
            TempoRipristino = 0;
        }
    }
}
