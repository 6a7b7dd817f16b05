/*
 * Fire zone subclass that adds confirmation and master alarm flags and exposes them, together with
 * Temporizzata, through the Bitmap1 byte.
 */
namespace AlvoTix.AppEngine.DataTypes
{
    public class Zona_01Antincendio : Zona
    {
        public bool ConfermaAllarme { get; set; }
        public bool MasterAlarm { get; set; }

        public override byte Bitmap1
        {
            // Bit 1 holds MasterAlarm, bit 3 holds the inverse of ConfermaAllarme and bit 4 holds
            // Temporizzata. For example, ConfermaAllarme false with Temporizzata true gives 0x18.
            // Other bits read as 0 and are ignored on write.
            get => LibFAPDataModel.Utils.GetByte(false, MasterAlarm, false, !ConfermaAllarme, Temporizzata, false, false, false);
            set
            {
                MasterAlarm = LibFAPDataModel.Utils.IsBitSet(value, 1);
                ConfermaAllarme = !LibFAPDataModel.Utils.IsBitSet(value, 3);
                Temporizzata = LibFAPDataModel.Utils.IsBitSet(value, 4);
            }
        }

        public Zona_01Antincendio() : base()
        {
            this.Tipo = Tipo_e._01_Antincendio;
            this.Modo = Modo_e.SingoloConsenso;
        }

        public Zona_01Antincendio(int ID) : base(ID)
        {
            this.Tipo = Tipo_e._01_Antincendio;
            this.Modo = Modo_e.SingoloConsenso;
            this.ID = ID;
        }
    }
}
