/*
 * A 4–20 mA input point. Its Config byte packs LED behaviour, three DIP switches and the A/B
 * position, and the two timer bytes carry the thresholds Soglia1 and Soglia2 unchanged. Reading
 * Config and writing it back restores the same flags.
 */
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
    public class Punto_06Ingresso4_20mA : Punto
    {
        public bool DipSwitch1 { get; set; }
        public bool DipSwitch2 { get; set; }
        public bool DipSwitch3 { get; set; }
        public byte Soglia1 { get; set; }
        public byte Soglia2 { get; set; }

        public override byte Config 
        {
            get
            {
                // Bit 0 is the inverse of LedLampeggiante, so a blinking LED clears it. DipSwitch1
                // and DipSwitch3 on, with a blinking LED and frequent blinking, give 0x04 | 0x08 |
                // 0x20 = 0x2C.
                byte r = Utils.GetByte(!LedLampeggiante, false, LedLampeggioFrequente,
                                DipSwitch1, DipSwitch2, DipSwitch3, false, false);
                // Only the exact string "B" sets bit 7; "A", null or any other value leaves it
                // clear, and the setter maps a clear bit back to "A".
                if (Posizione == "B")
                    r = (byte)(r | Utils.BIT7);
                return r;
            }
            set
            {
                LedLampeggiante = !Utils.IsBitSet(value, 0);
                LedLampeggioFrequente = Utils.IsBitSet(value, 2);
                DipSwitch1 = Utils.IsBitSet(value, 3);
                DipSwitch2 = Utils.IsBitSet(value, 4);
                DipSwitch3 = Utils.IsBitSet(value, 5);
                if (Utils.IsBitSet(value, 7))
                    Posizione = "B";
                else
                    Posizione = "A";
            }
        }
        public override byte Timer1 { get => Soglia1; set => Soglia1 = value; }
        public override byte Timer2 { get => Soglia2; set => Soglia2 = value; }

        public Punto_06Ingresso4_20mA(int id) : base(id)
        {
            Tipo.Value = Tipo_e._06_Ingresso_4_20mA;
            Soglia1 = 64;
            Soglia2 = 88;
        }
    }
}
