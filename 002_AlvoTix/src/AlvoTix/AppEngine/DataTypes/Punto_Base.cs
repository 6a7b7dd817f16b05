/*
 * Small wrapper types, each an EnumTypeObj over one point enum. Their constructors assign a
 * starting Value, so each object carries a chosen default from the moment it is created.
 * Punto_07RivelatoreLineare creates a SoglieAllarmeType and a RitardoSegnalazioneType in its
 * constructor; the other wrappers wrap enums nested in Punto_03ModuloUscita.
 */
namespace AlvoTix.AppEngine.DataTypes
{
    public class AttivazioneType : EnumTypeObj<Punto_03ModuloUscita.Attivazione_e>
    {
        public AttivazioneType()
        {
            Value = Punto_03ModuloUscita.Attivazione_e.Manutenzione;
        }
    }

    public class ModoAcusticoType : EnumTypeObj<Punto_03ModuloUscita.ModoAcustico_e>
    {
        public ModoAcusticoType()
        {
            Value= Punto_03ModuloUscita.ModoAcustico_e.Continuo;

        }
    }

    public class ModoType : EnumTypeObj<Punto_03ModuloUscita.Modo_e>
    {
        public ModoType()
        {
            Value = Punto_03ModuloUscita.Modo_e.Zero;
        }
    }

    public class ModuloUscitaType : EnumTypeObj<Punto_03ModuloUscita.ModuloUscitaTipo_e>
    {
        public ModuloUscitaType()
        {
            Value = Punto_03ModuloUscita.ModuloUscitaTipo_e.Tipo_C;
        }
    }

    public class PotenzaEmType : EnumTypeObj<Punto_03ModuloUscita.PotenzaEm_e>
    {
        public PotenzaEmType()
        {
            Value=Punto_03ModuloUscita.PotenzaEm_e.Bassa;
        }
    }

    public class RipLampeggioType : EnumTypeObj<Punto_03ModuloUscita.RipLampeggio_e>
    {
        public RipLampeggioType()
        {
            Value=Punto_03ModuloUscita.RipLampeggio_e.Rip2sec;
        }
    }

    public class RitardoSegnalazioneType : EnumTypeObj<Punto_07RivelatoreLineare.RitardoSegnalazione_e>
    {
        public RitardoSegnalazioneType()
        {
            // Matches the value that Punto_07RivelatoreLineare assigns again after creating this
            // wrapper.
            Value = Punto_07RivelatoreLineare.RitardoSegnalazione_e.Ritardo30;
        }
    }

    public class SoglieAllarmeType : EnumTypeObj<Punto_07RivelatoreLineare.SoglieAllarme_e>
    {
        public SoglieAllarmeType()
        {
            // Same default Al1_35 that the linear detector constructor sets again.
            Value = Punto_07RivelatoreLineare.SoglieAllarme_e.Al1_35;
        }
    }

    public class VolumeType: EnumTypeObj<Punto_03ModuloUscita.Volume_e>
    {
        public VolumeType()
        {
            Value=Punto_03ModuloUscita.Volume_e.Spento;
        }
    }
}
