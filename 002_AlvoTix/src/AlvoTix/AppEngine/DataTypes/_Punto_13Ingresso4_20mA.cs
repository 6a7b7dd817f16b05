/*
 * A 4–20 mA input point with the same Config layout as the other 4–20 mA input: inverted blinking,
 * frequent blinking, three DIP switches in bits 3 to 5 and position B in bit 7. It adds an
 * exclusion-only Bitmap1 and exposes the thresholds Soglia1 and Soglia2 as Timer1 and Timer2.
 */
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
    public class _Punto_13Ingresso4_20mA : Punto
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
                byte r = 0;
                // Example: a blinking LED with frequent blinking and only DipSwitch2 on, in
                // position B, gives 0x04 | 0x10 | 0x80 = 0x94.
                r = Utils.GetByte(!LedLampeggiante, false, LedLampeggioFrequente,
                                   DipSwitch1, DipSwitch2, DipSwitch3, false, false);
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

        public override byte Bitmap1
        {
            get => Utils.GetByte(Escluso, false, false, false, false, false, false, false);
            set
            {
                Escluso = Utils.IsBitSet(value, 0);
            }
        }

        public override byte Timer1 { get => Soglia1; set => Soglia1 = value; }
        public override byte Timer2 { get => Soglia2; set => Soglia2 = value; }

        public _Punto_13Ingresso4_20mA(int id) : base(id)
        {
            // Both thresholds start at 40, so Timer1 and Timer2 read 40 until changed.
            Soglia1 = 40;
            Soglia2 = 40;
        }

    }
}
