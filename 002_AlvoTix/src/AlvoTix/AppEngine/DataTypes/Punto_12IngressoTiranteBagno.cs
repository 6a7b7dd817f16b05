/*
 * Bathroom pull-cord input point with the simplest layout: Config carries only the two LED flags
 * and the A/B position, and Bitmap1 carries only the exclusion flag.
 */
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
    public class Punto_12IngressoTiranteBagno : Punto
    {
        public override byte Config
        {
            get
            {
                byte r = 0;
                // Bit 1 is always clear here. With the constructor defaults the byte is 0x04, or
                // 0x84 in position B.
                r = Utils.GetByte(!LedLampeggiante, false, LedLampeggioFrequente, false, false, false, false, false);
                if (Posizione == "B")
                    r = (byte)(r | Utils.BIT7);
                return r;
            }
            set
            {
                LedLampeggiante = !Utils.IsBitSet(value, 0);
                LedLampeggioFrequente = Utils.IsBitSet(value, 2);
                if (Utils.IsBitSet(value, 7))
                    Posizione = "B";
                else
                    Posizione = "A";
            }
        }

        public override byte Bitmap1
        {
            // Bits 1 to 7 read as zero and are ignored on write.
            get => Utils.GetByte(Escluso, false, false, false, false, false, false, false);
            set
            {
                Escluso = Utils.IsBitSet(value, 0);
            }
        }

        public Punto_12IngressoTiranteBagno(int id) : base(id)
        {
            Tipo.Value = Tipo_e._12_Ingresso_tirante_bagno;
            Peso = 1;
            LedLampeggiante = true;
            LedLampeggioFrequente = true;
        }
    }
}
