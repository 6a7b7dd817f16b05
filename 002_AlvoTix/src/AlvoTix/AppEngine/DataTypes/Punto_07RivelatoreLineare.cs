/*
 * Linear beam detector point. Config packs LED behaviour, alarm repetition and the A/B position;
 * Bitmap1 packs exclusion, delay reset and master alarm. The alarm threshold and fault-delay
 * choices are held in enum wrapper objects created in the constructor, defaulting to Al1_35 and
 * Ritardo30.
 */
using LibFAPDataModel;

namespace AlvoTix.AppEngine.DataTypes
{
    public class Punto_07RivelatoreLineare : Punto
    {
        public bool AzzeraRitardo { get; set; }
        public bool MasterAlarm { get; set; }
        public bool RipetizioneAllarme { get; set; }
        public SoglieAllarmeType SoglieAllarme { get; set; }
        public RitardoSegnalazioneType RitardoSegnalazioneGuasto { get; set; }

        public override byte Config
        {
            get
            {
                byte r = 0;
                
                // Bit 7 is set first and then OR-ed with the low bits, so the order of the two
                // steps does not change the result. With the constructor defaults and position B
                // the byte is 0x02 | 0x04 | 0x80 = 0x86.
                if (Posizione == "B")
                    r = (byte)(r | Utils.BIT7);

                r = (byte)(r | Utils.GetByte(!LedLampeggiante, RipetizioneAllarme, LedLampeggioFrequente, 
                    false, false, false, false, false));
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
            get => Utils.GetByte(Escluso, AzzeraRitardo, MasterAlarm, false, false, false, false, false);
            set
            {
                Escluso = Utils.IsBitSet(value, 0);
                AzzeraRitardo = Utils.IsBitSet(value, 1);
                MasterAlarm = Utils.IsBitSet(value, 2);
            }
        }

        /// <summary>
        /// Four threshold choices, stored as byte values 0 to 3 in declaration order.
        /// </summary>
        public enum SoglieAllarme_e : byte
        {
            Al1_20,
            Al1_25,
            Al1_30,
            Al1_35
        }

        public enum RitardoSegnalazione_e : byte
        {
            Ritardo5,
            Ritardo30,
            Ritardo60,
            Ritardo90
        }

        public Punto_07RivelatoreLineare(int id) : base(id)
        {
            // The wrapper objects must exist before their Value is assigned below, otherwise those
            // assignments would throw a NullReferenceException. Their own constructors already
            // default to the same values that are assigned here.
            SoglieAllarme = new SoglieAllarmeType();
            RitardoSegnalazioneGuasto = new RitardoSegnalazioneType();
            Tipo.Value = Tipo_e._07_Rivelatore_Lineare;
            Peso = 1;
            RipetizioneAllarme = true;
            LedLampeggiante = true;
            LedLampeggioFrequente = true;
            AzzeraRitardo = false;
            MasterAlarm = false;
            SoglieAllarme.Value = SoglieAllarme_e.Al1_35;
            RitardoSegnalazioneGuasto.Value = RitardoSegnalazione_e.Ritardo30;
        }
    }

}
