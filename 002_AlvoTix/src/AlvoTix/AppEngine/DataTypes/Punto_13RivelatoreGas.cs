/*
 * Gas detector point. Its Config byte packs the LED flags and three DIP switches, and its two
 * timer bytes are the thresholds Soglia1 and Soglia2, which default to 64 and 88.
 */
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
    public class Punto_13RivelatoreGas : Punto
    {
        public bool DipSwitch1 { get; set; }
        public bool DipSwitch2 { get; set; }
        public bool DipSwitch3 { get; set; }
        public byte Soglia1 { get; set; }
        public byte Soglia2 { get; set; }

        public override byte Config
        {
            // Bits 1, 6 and 7 are always zero, and the setter leaves Posizione alone. The
            // constructor defaults with no switches on give 0x04.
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

        public Punto_13RivelatoreGas(int id) : base(id)
        {
            Tipo.Value = Tipo_e._13_Rivelatore_Gas;
            LedLampeggiante = true;
            LedLampeggioFrequente = true;
            // Timer1 and Timer2 return these values unchanged, since they map straight to the
            // thresholds.
            Soglia1 = 64;
            Soglia2 = 88;
        }
    }
}
