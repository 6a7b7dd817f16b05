/*
 * Stable input with siren. Config carries the LED flags, the single or multiple threshold in bit 3
 * and the A/B position in bit 7. Bitmap1 carries exclusion, delay reset, master alarm, reset
 * output and the type C flag. Timer1 maps to TempoReset.
 */
using System;
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
    public class Punto_14IngressoStabileConSirena : Punto
    {
        public enum Soglia_e : byte { Singola = 0, Multipla = 1 }
        public bool AzzeraRitardo { get; set; }
        public bool MasterAlarm { get; set; }
        public Soglia_e Soglia { get; set; }
        public bool UscitaReset { get; set; }
        public byte TempoReset { get; set; }
        public bool TipoC { get; set;}

        public override byte Config
        {
            get
            {
                byte r = 0;
                // Bits 1 and 4 are always clear. Multipla with a non-blinking LED, no frequent
                // blinking and position A gives 0x01 | 0x08 = 0x09.
                r = Utils.GetByte(!LedLampeggiante, false, LedLampeggioFrequente, Convert.ToBoolean((byte)Soglia), false, false, false, false);

                if (Posizione == "B")
                    r = (byte)(r | Utils.BIT7);
                return r;
            }
            set
            {
                LedLampeggiante = !Utils.IsBitSet(value, 0);
                LedLampeggioFrequente = Utils.IsBitSet(value, 2);
                Soglia = (Soglia_e)Convert.ToByte(Utils.IsBitSet(value, 3));
                if (Utils.IsBitSet(value, 7))
                    Posizione = "B";
                else
                    Posizione = "A";
            }
        }

        public override byte Bitmap1 
        { 
            // The getter puts Escluso at bit 0, AzzeraRitardo at bit 1, MasterAlarm at bit 2,
            // UscitaReset at bit 4 and TipoC at bit 5.
            get => Utils.GetByte(Escluso, AzzeraRitardo, MasterAlarm, false, UscitaReset, TipoC, false, false); 
            set
            {
                Escluso = Utils.IsBitSet(value, 0);
                AzzeraRitardo = Utils.IsBitSet(value, 1);
                MasterAlarm = Utils.IsBitSet(value, 2);
                UscitaReset = Utils.IsBitSet(value, 4);
                TipoC = Utils.IsBitSet(value, 5);
            }
        }

        public override byte Timer1 { get => TempoReset; set => TempoReset = value; }

        public Punto_14IngressoStabileConSirena(int id) : base(id)
        {
            Tipo.Value = Tipo_e._14_Ingresso_stabile_con_sirena;
            TempoReset = 1;
        }
    }
}
