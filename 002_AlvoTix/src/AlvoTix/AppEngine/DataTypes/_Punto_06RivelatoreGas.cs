/*
 * Gas detector variant. Its Config byte holds only the LED flags and three DIP switches, Bitmap1
 * carries the exclusion flag, and the timer bytes expose the two thresholds directly.
 */
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
    public class _Punto_06RivelatoreGas : Punto
    {
        public bool DipSwitch1 { get; set; }
        public bool DipSwitch2 { get; set; }
        public bool DipSwitch3 { get; set; }
        public byte Soglia1 { get; set; }
        public byte Soglia2 { get; set; }

        public override byte Config
        {
            // No position bit is packed: bits 1, 6 and 7 stay zero, and the setter never touches
            // Posizione. A non-blinking LED without frequent blinking and with all switches on
            // yields 0x01 | 0x08 | 0x10 | 0x20 = 0x39.
            get => Utils.GetByte(!LedLampeggiante, false, LedLampeggioFrequente,
                    DipSwitch1, DipSwitch2, DipSwitch3, false, false);
            set
            {
                LedLampeggiante = !Utils.IsBitSet(value, 0);
                LedLampeggioFrequente = Utils.IsBitSet(value, 2);
                DipSwitch1 = Utils.IsBitSet(value, 3);
                DipSwitch2 = Utils.IsBitSet(value, 4);
                DipSwitch3 = Utils.IsBitSet(value, 5);
            }
        }

        public override byte Timer1 { get => Soglia1; set => Soglia1 = value; }
        public override byte Timer2 { get => Soglia2; set => Soglia2 = value; }

        public override byte Bitmap1
        {
            // Only bit 0 is meaningful; writing any other bits has no effect.
            get => Utils.GetByte(Escluso, false, false, false, false, false, false, false);
            set
            {
                Escluso = Utils.IsBitSet(value, 0);
            }
        }


        public _Punto_06RivelatoreGas(int id) : base(id)
        {
            LedLampeggiante = true;
            LedLampeggioFrequente = true;
            Soglia1 = 64;
            Soglia2 = 88;
        }
    }
}
