/*
 * Zones, group zones, lines and remote panels: Create with the panel's bytes, the type and mode
 * names with their reverse lookups, the short names, and the status bytes.
 */
using System.Collections.Generic;
using AlvoTix.AppEngine.DataTypes;
using Xunit;

namespace AlvoTix.Tests
{
    /// <summary>
    /// Zona and GrpZone objects are built through their static Create factories. Linea and
    /// PannelloRemoto are built with constructors, and their property setters are checked.
    /// </summary>
    public class ZonaTests
    {
        [Fact]
        public void ZonaCreate_BuildsTheTypedZoneWithItsNames()
        {
            // The first argument is an index: 0 gives ID 1 in the asserts below.
            Zona_01Antincendio fuoco = Assert.IsType<Zona_01Antincendio>(
                Zona.Create(0, Zona.Tipo_e._01_Antincendio, 0, Zona.Modo_e.MultiploConsenso, 3, 0, 0x1A, 4, 5));
            Zona_02Tecnologica tecnica = Assert.IsType<Zona_02Tecnologica>(
                Zona.Create(1, Zona.Tipo_e._02_Tecnologico, 1, Zona.Modo_e.MultiploConsensoConReset, 1, 0, 0x11, 1, 1));

            // Peso, RitardoSensori and RitardoPulsante come back as the fifth, eighth and ninth
            // arguments, unchanged.
            Assert.Equal(new object[] { 1, true, 3, 4, 5 }, new object[] { fuoco.ID, fuoco.Esclusa, fuoco.Peso, fuoco.RitardoSensori, fuoco.RitardoPulsante });
            Assert.True(fuoco.MasterAlarm && !fuoco.ConfermaAllarme && fuoco.Temporizzata);
            Assert.Equal(new byte[] { 0, 0x1A }, new[] { fuoco.State, fuoco.Bitmap1 });
            // Antincendio with MultiploConsenso gives the short name A4. The second zone,
            // Tecnologico with MultiploConsensoConReset, gives T6.
            Assert.Equal(new[] { "A4", "Antincendio", "Multiplo consenso" }, new[] { fuoco.GetShortName(), fuoco.GetTypeName(), fuoco.GetModeName() });

            Assert.True(tecnica.SegnalazioniEscluse && tecnica.Temporizzata && !tecnica.Esclusa);
            Assert.Equal(new[] { "T6", "Tecnologica", "Multiplo consenso con reset" }, new[] { tecnica.GetShortName(), tecnica.GetTypeName(), tecnica.GetModeName() });
        }

        [Fact]
        public void ZonaShortName_MissingPairThrowsOnTheInstanceAndIsEmptyStatically()
        {
            // No short name is paired with Tecnologico and Hotel.
            Zona hotel = Zona.Create(0, Zona.Tipo_e._02_Tecnologico, 1, Zona.Modo_e.Hotel, 1, 0, 0, 1, 1);

            // For a missing pair, the instance GetShortName throws, while the static overload
            // returns an empty string. Antincendio with Hotel does have a pair, A7.
            Assert.Throws<KeyNotFoundException>(() => hotel.GetShortName());
            Assert.Equal("", Zona.GetShortName(Zona.Tipo_e._01_Antincendio, Zona.Modo_e.Alarm1));
            Assert.Equal("A7", Zona.GetShortName(Zona.Tipo_e._01_Antincendio, Zona.Modo_e.Hotel));
        }

        [Fact]
        public void ZonaTipoEModo_ListTheNamesOfEachTypeAndLookThemUp()
        {
            Assert.Equal(new[] { "Antincendio", "Tecnologica" }, ZonaTipoType.GetTypeList());
            Assert.Equal(Zona.Tipo_e._02_Tecnologico, ZonaTipoType.GetZoneType("Tecnologica"));
            // An unknown name maps to _99_ERROR instead of throwing.
            Assert.Equal(Zona.Tipo_e._99_ERROR, ZonaTipoType.GetZoneType("Idrica"));

            // The list of modes depends on the type. Antincendio has five modes, and _99_ERROR
            // gets a different list of six that starts with Allarme 1.
            Assert.Equal(new[] { "Singolo consenso", "Singolo consenso con timer", "Multiplo consenso", "Multiplo consenso con timer", "Hotel" },
                         ZonaModoType.GetModeList(Zona.Tipo_e._01_Antincendio));
            Assert.Equal(new[] { "Allarme 1", "Singolo consenso", "Singolo consenso con timer", "Multiplo consenso", "Multiplo consenso con timer", "Multiplo consenso con reset" },
                         ZonaModoType.GetModeList(Zona.Tipo_e._99_ERROR));
            Assert.Equal(Zona.Modo_e.SingoloConsensoConTimer, ZonaModoType.GetZoneModeType("Singolo consenso con timer"));
            Assert.Equal(Zona.Modo_e._99_ERROR, ZonaModoType.GetZoneModeType("Allarme 9"));
            // GetZoneModeType maps an unknown name to _99_ERROR, but GetName has no entry for
            // _99_ERROR and throws.
            Assert.Throws<KeyNotFoundException>(() => ZonaModoType.GetName(Zona.Modo_e._99_ERROR));
        }

        [Fact]
        public void GrpZoneCreate_BuildsTheTypedGroupWithItsShortName()
        {
            GrpZone_01Antincendio fuoco = Assert.IsType<GrpZone_01Antincendio>(
                GrpZone.Create(2, GrpZone.Tipo_e._01_Antincendio, 0, GrpZone.Modo_e.SingoloConsensoConTimer, 4, 0, 0x03, 30));
            GrpZone_02Tecnologico tecnico = Assert.IsType<GrpZone_02Tecnologico>(
                GrpZone.Create(3, GrpZone.Tipo_e._02_Tecnologico, 2, GrpZone.Modo_e.Alarm1, 1, 0, 0x03, 0));

            Assert.Equal(new object[] { 2, true, 4, 30, true }, new object[] { fuoco.ID, fuoco.Escluso, fuoco.Peso, fuoco.RitardoGruppo, fuoco.MasterAlarm });
            // Both groups were given 0x03, yet Bitmap1 reads back as 0x01 and 0x02, so Bitmap1 is
            // not simply the byte passed to Create.
            Assert.Equal(new byte[] { 0, 0x01, 1, 0x02 }, new[] { fuoco.State, fuoco.Bitmap1, tecnico.State, tecnico.Bitmap1 });
            Assert.Equal(new[] { "A3", "T1" }, new[] { fuoco.GetShortName(), tecnico.GetShortName() });

            // The short name is looked up from the current Modo. Setting Alarm1 on an Antincendio
            // group leaves it with no pair.
            fuoco.Modo = GrpZone.Modo_e.Alarm1;
            Assert.Throws<KeyNotFoundException>(() => fuoco.GetShortName());
            Assert.Equal("", GrpZone.GetShortName(GrpZone.Tipo_e._01_Antincendio, GrpZone.Modo_e.Alarm1));
        }

        [Fact]
        public void LineaEPannello_StatusBytesAndDescriptions()
        {
            Linea linea = new Linea(0) { Stato = 4, Bitmap = 0 };
            // Stato 4 reads as present, excluded and open all at once.
            Assert.True(linea.Presente && linea.Esclusa && linea.Aperta);
            Assert.Equal(new byte[] { 4, 0 }, new[] { linea.Stato, linea.Bitmap });

            linea.Stato = 7;
            linea.Bitmap = 0xFF;
            // Setting Stato 7 reads back as 5, and Bitmap 0xFF reads back as 1, so the setters
            // keep only some of the bits.
            Assert.Equal(new byte[] { 5, 1 }, new[] { linea.Stato, linea.Bitmap });
            linea.Stato = 0;
            Assert.False(linea.Presente);

            linea.Descrizione = new string('L', 45);
            PannelloRemoto pannello = new PannelloRemoto(1) { Descrizione = new string('P', 45) };
            // A 45-character description is cut to 40 characters on a Linea and to 32 on a
            // PannelloRemoto.
            Assert.Equal(new[] { 40, 32 }, new[] { linea.Descrizione.Length, pannello.Descrizione.Length });
        }
    }
}
