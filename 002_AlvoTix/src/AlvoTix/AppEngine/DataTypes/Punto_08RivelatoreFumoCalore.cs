/*
 * Smoke and heat detector point. Config holds inverted LED blinking, alarm repetition, frequent
 * blinking and the A/B position in bit 7; Bitmap1 holds only the exclusion flag.
 */
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
    public class Punto_08RivelatoreFumoCalore : Punto
    {
        public bool RipetizioneAllarme { get; set; }


        public override byte Config
        {
            get
            {
                byte r = 0;
                // The initial zero is overwritten here. With the constructor defaults (blinking,
                // repetition, frequent blinking) and position A the result is 0x02 | 0x04 = 0x06.
                r = Utils.GetByte(!LedLampeggiante, RipetizioneAllarme, LedLampeggioFrequente, false, false, false, false, false);
                
                if (Posizione == "B")
                    r = (byte)(r | Utils.BIT7);
                return r;
            }
            set
            {
                LedLampeggiante = !Utils.IsBitSet(value, 0);
                RipetizioneAllarme = Utils.IsBitSet(value, 1);
                LedLampeggioFrequente = Utils.IsBitSet(value, 2);
                if (Utils.IsBitSet(value, 7))
                    Posizione = "B";
                else
                    Posizione = "A";
            }
        }

        public override byte Bitmap1
        {
            // Bits 1 to 7 are always zero, and the setter ignores them.
            get => Utils.GetByte(Escluso, false, false, false, false, false, false, false);
            set
            {
                Escluso = Utils.IsBitSet(value, 0);
            }
        }

        public Punto_08RivelatoreFumoCalore(int id) : base(id)
        {
            Tipo.Value = Tipo_e._08_Rivelatore_Fumo_e_Calore;
            RipetizioneAllarme = true;
            LedLampeggiante = true;
            LedLampeggioFrequente = true;
        }
    }
}
