/*
 * Technical zone subclass whose Bitmap1 byte carries SegnalazioniEscluse and Temporizzata.
 */
namespace AlvoTix.AppEngine.DataTypes
{
    public class Zona_02Tecnologica : Zona
    {
        public bool SegnalazioniEscluse { get; set; }
        public override byte Bitmap1
        {
            // Bit 0 holds SegnalazioniEscluse and bit 4 holds Temporizzata. The other bits read as
            // 0 and are dropped on write, so writing 0xFF reads back as 0x11.
            get => LibFAPDataModel.Utils.GetByte(SegnalazioniEscluse, false, false, false, Temporizzata, false, false, false);
            set
            {
                SegnalazioniEscluse = LibFAPDataModel.Utils.IsBitSet(value, 0);
                Temporizzata = LibFAPDataModel.Utils.IsBitSet(value, 4);
            }
        }

        public Zona_02Tecnologica() : base()
        {
            this.Tipo = Tipo_e._02_Tecnologico;
            this.Modo = Modo_e.SingoloConsenso;
        }

        public Zona_02Tecnologica(int ID) : base(ID)
        {
            this.Tipo = Tipo_e._02_Tecnologico;
            this.Modo = Modo_e.SingoloConsenso;
            this.ID = ID;
            this.Peso = 1;
        }
    }
}
