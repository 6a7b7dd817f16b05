/*
 * Combined smoke, heat and gas detector point. Its Config layout matches the smoke and heat
 * detector: inverted blinking in bit 0, repetition in bit 1, frequent blinking in bit 2 and
 * position B in bit 7. Bitmap1 carries only the exclusion flag.
 */
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
    public class Punto_11RivelatoreFumoCaloreGas : Punto
    {
        public bool RipetizioneAllarme { get; set; }
        public override byte Config
        {
            get
            {
                byte r = 0;
                r = Utils.GetByte(!LedLampeggiante, RipetizioneAllarme, LedLampeggioFrequente,
                    false, false, false, false, false);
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
            // Setting Bitmap1 to 0xFF only sets Escluso; the other bits are discarded.
            get => Utils.GetByte(Escluso, false, false, false, false, false, false, false);
            set
            {
                Escluso = Utils.IsBitSet(value, 0);
            }
        }

        public Punto_11RivelatoreFumoCaloreGas(int id) : base(id)
        {
            Tipo.Value = Tipo_e._11_Rivelatore_Fumo_Calore_e_Gas;
            Peso = 1;
            ModoAttuatore = 1;
            LedLampeggiante = true;
            LedLampeggioFrequente = true;
            RipetizioneAllarme = true;
            // Timer1 and Timer2 are not overridden in this class, so these assignments go to the
            // base properties and clear both timer bytes.
            Timer1 = 0;
            Timer2 = 0;
        }
    }
}
