/*
 * Manual call point: the constructor fixes the type, weight 2 and both LED flags on. Bitmap1 packs
 * exclusion, delay reset and master alarm into its low three bits and unpacks the same bits on
 * write.
 */
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
    public class Punto_05Manuale : Punto
    {
        public bool AzzeraRitardo { get; set; }
        public bool MasterAlarm { get; set; }
        public override byte Bitmap1 
        { 
            // Bits 3 to 7 are always zero. For example, Escluso and MasterAlarm set gives 0x05.
            get => Utils.GetByte(Escluso, AzzeraRitardo, MasterAlarm, false, false, false, false, false);
            set
            {
                Escluso = Utils.IsBitSet(value, 0);
                AzzeraRitardo = Utils.IsBitSet(value, 1);
                MasterAlarm = Utils.IsBitSet(value, 2);
            }
        }

        public Punto_05Manuale(int id) : base(id)
        {
            Tipo.Value = Tipo_e._05_Manuale;
            Peso = 2;
            LedLampeggiante = true;
            LedLampeggioFrequente = true;
            AzzeraRitardo = false;
            MasterAlarm = false;
        }
    }
}
