/*
 * Punto.Create for each point family: the subclass it picks, what it decodes from the firmware
 * bytes, and the bytes the point gives back.
 */
using System;
using AlvoTix.AppEngine.DataTypes;
using LibFAPDataModel;
using Xunit;

namespace AlvoTix.Tests
{
    public class PuntoTests
    {
        static Punto Crea(Punto.Tipo_e tipo, byte stato = 0, ushort zona = 4, byte config = 0x06, byte peso = 1,
                          byte bitmap1 = 0, byte modo = 0, byte timer1 = 0, byte timer2 = 0)
        {
            // The arguments follow the order used by WorkspaceDB.FromAccess when it builds points
            // from [Punti] rows.
            return Punto.Create(12, 2, tipo, stato, zona, config, peso, 0x11, bitmap1, modo, 0x22, 0x33, 0x44, timer1, timer2, 0x1234, 9);
        }

        [Theory]
        [InlineData(Punto.Tipo_e._01_Rivelatore_Fumo, typeof(Punto_01RivelatoreFumo))]
        [InlineData(Punto.Tipo_e._02_Rivelatore_Calore, typeof(Punto_02RivelatoreCalore))]
        [InlineData(Punto.Tipo_e._08_Rivelatore_Fumo_e_Calore, typeof(Punto_08RivelatoreFumoCalore))]
        [InlineData(Punto.Tipo_e._11_Rivelatore_Fumo_Calore_e_Gas, typeof(Punto_11RivelatoreFumoCaloreGas))]
        [InlineData(Punto.Tipo_e._12_Ingresso_tirante_bagno, typeof(Punto_12IngressoTiranteBagno))]
        public void Create_DetectorTakesExclusionFromBitmap1AndGivesItsBytesBack(Punto.Tipo_e tipo, Type classe)
        {
            // Stato 5 and Bitmap1 0x01 both mark the point as excluded, and Config 0x86 gives
            // position "B" and a blinking LED.
            Punto p = Crea(tipo, stato: 5, config: 0x86, bitmap1: 0x01);

            Assert.IsType(classe, p);
            Assert.True(p.IsPresent());
            Assert.Equal(new object[] { 12, 2, 4, true, "B", true }, new object[] { p.ID, p.Linea, p.Zona, p.Escluso, p.Posizione, p.LedLampeggiante });
            // The Config byte comes back unchanged, except for the bath pull-cord input, which
            // returns 0x84: bit 0x02 is cleared from 0x86.
            Assert.Equal(new byte[] { 5, 0x01, (byte)(tipo == Punto.Tipo_e._12_Ingresso_tirante_bagno ? 0x84 : 0x86), 0x11, 0x22, 0x33, 0x44 },
                         new[] { p.Stato, p.Bitmap1, p.Config, p.Bitmap0, p.LocateInfo, p.Measure1, p.Measure2 });
            // The firmware code and version come from the record.
            Assert.Equal(new object[] { (ushort)0x1234, (byte)9 }, new object[] { p.CodiceFirmware, p.ModuleFirmwareVersion });

            // Bitmap1, assigned after Stato, has the last word on exclusion.
            Assert.False(Crea(tipo, stato: 5, bitmap1: 0x00).Escluso);
        }

        [Fact]
        public void Create_OutputModuleDecodesTypeActivationAndZones()
        {
            // In this test, Config 0x5A, Bitmap1 0x9C and mode 1 decode to type J, maintenance
            // activation, mode Tre and five set flags. The timers come back as the hold-off and
            // feedback times.
            Punto_03ModuloUscita p = Assert.IsType<Punto_03ModuloUscita>(
                Crea(Punto.Tipo_e._03_Modulo_Uscita, config: 0x5A, bitmap1: 0x9C, modo: 1, timer1: 7, timer2: 8));

            Assert.Equal(Punto_03ModuloUscita.ModuloUscitaTipo_e.Tipo_J, p.MUTipo.Value);
            Assert.Equal(Punto_03ModuloUscita.Attivazione_e.Manutenzione, p.MUAttivazione.Value);
            Assert.Equal(Punto_03ModuloUscita.Modo_e.Tre, p.MUModo.Value);
            Assert.True(p.MasterAlarm && p.Silenziabile && p.IsIOM500 && p.PresenzaAlimentazioneEsterna && p.RipetizioneAllarme);
            Assert.Equal(new byte[] { 0x5A, 0x9C, 1, 7, 8 }, new[] { p.Config, p.Bitmap1, p.ModoAttuatore, p.TempoHoldOff, p.TempoFeedback });

            // The record's zone is not taken: the module's zones come from its own dictionary.
            Assert.Equal(MellaRio.Data_Zone.Default_Zone, p.Zona);
            // Setting Zona a second time adds a zone instead of replacing the first: zone 9 is
            // still present afterwards. The record's zone 4 was never added.
            p.Zona = 9;
            p.Zona = 3;
            Assert.Equal(3, p.Zona);
            Assert.True(p.isInZone(9));
            Assert.False(p.isInZone(4));
        }

        [Fact]
        public void Create_OutputModuleOfOtherTypesKeepsTheActivationByte()
        {
            // Config 0x20 with Bitmap1 0x02 gives type G and fault activation. Config comes back
            // as 0x00, so the Tipo_C bit is not kept.
            Punto_03ModuloUscita p = (Punto_03ModuloUscita)Crea(Punto.Tipo_e._03_Modulo_Uscita, config: 0x20, bitmap1: 0x02, modo: 3);

            // Bitmap1 wins over the Tipo_C bit of Config.
            Assert.Equal(Punto_03ModuloUscita.ModuloUscitaTipo_e.Tipo_G, p.MUTipo.Value);
            Assert.Equal(Punto_03ModuloUscita.Attivazione_e.Guasto, p.MUAttivazione.Value);
            Assert.Equal(new byte[] { 0x00, 0x02, 3 }, new[] { p.Config, p.Bitmap1, p.ModoAttuatore });
        }

        [Fact]
        public void Create_ConcentratorDecodesConsentAndTypeC()
        {
            // Config 0x08 decodes as multiple consent without type C, while 0xA4 gives single
            // consent with type C. Both bytes come back unchanged.
            Punto_04Concentratore multiplo = Assert.IsType<Punto_04Concentratore>(Crea(Punto.Tipo_e._04_Concentratore, config: 0x08));
            Punto_04Concentratore singolo = (Punto_04Concentratore)Crea(Punto.Tipo_e._04_Concentratore, config: 0xA4);

            Assert.Equal(Punto_04Concentratore.Consenso_e.Multiplo, multiplo.Consenso);
            Assert.False(multiplo.TypeC);
            Assert.Equal(Punto_04Concentratore.Consenso_e.Singolo, singolo.Consenso);
            Assert.True(singolo.TypeC);
            Assert.Equal(new byte[] { 0x08, 0xA4 }, new[] { multiplo.Config, singolo.Config });
        }

        [Fact]
        public void Create_GasAnd4_20mAKeepTheirThresholdsInTheTimers()
        {
            // The timer bytes hold the two thresholds. Config 0x3C sets all three dip switches for
            // gas, and 0x94 sets only switch 2 of the first two for the 4-20 mA input.
            Punto_13RivelatoreGas gas = Assert.IsType<Punto_13RivelatoreGas>(Crea(Punto.Tipo_e._13_Rivelatore_Gas, config: 0x3C, timer1: 30, timer2: 70));
            Punto_06Ingresso4_20mA ingresso = Assert.IsType<Punto_06Ingresso4_20mA>(Crea(Punto.Tipo_e._06_Ingresso_4_20mA, config: 0x94, timer1: 20, timer2: 90));

            Assert.Equal(new byte[] { 30, 70, 20, 90 }, new[] { gas.Soglia1, gas.Soglia2, ingresso.Soglia1, ingresso.Soglia2 });
            Assert.True(gas.DipSwitch1 && gas.DipSwitch2 && gas.DipSwitch3);
            Assert.True(ingresso.DipSwitch2 && !ingresso.DipSwitch1);
            // The gas detector has no position bit; the 4-20 mA input keeps it.
            Assert.Equal(new byte[] { 0x3C, 0x94 }, new[] { gas.Config, ingresso.Config });
        }

        [Fact]
        public void Create_StableInputsDecodeTheirBitmap1()
        {
            // Bitmap1 0x85 gives exclusion, master alarm and IOM500 without delay reset, and
            // multiple threshold. Timer1 and Timer2 become the reset and restore times.
            Punto_09IngressoStabile stabile = Assert.IsType<Punto_09IngressoStabile>(Crea(Punto.Tipo_e._09_Ingresso_Stabile, config: 0x1E, bitmap1: 0x85, timer1: 4, timer2: 6));
            // For the siren input, Bitmap1 0x35 adds a reset output and type C. Only Timer1 is
            // read back, as the reset time.
            Punto_14IngressoStabileConSirena sirena = Assert.IsType<Punto_14IngressoStabileConSirena>(Crea(Punto.Tipo_e._14_Ingresso_stabile_con_sirena, config: 0x0C, bitmap1: 0x35, timer1: 9));
            // For the pulse input, Bitmap1 0x06 gives local reset, delay reset and master alarm.
            Punto_10IngressoImpulsivo impulsivo = Assert.IsType<Punto_10IngressoImpulsivo>(Crea(Punto.Tipo_e._10_Ingresso_impulsivo, config: 0x1E, bitmap1: 0x06, timer1: 5));

            Assert.True(stabile.Escluso && stabile.MasterAlarm && stabile.IsIOM500 && !stabile.AzzeraRitardo);
            Assert.Equal(Punto_09IngressoStabile.Soglia_e.Multipla, stabile.Soglia);
            Assert.True(sirena.Escluso && sirena.MasterAlarm && sirena.UscitaReset && sirena.TipoC && !sirena.AzzeraRitardo);
            Assert.Equal(Punto_14IngressoStabileConSirena.Soglia_e.Multipla, sirena.Soglia);
            Assert.True(impulsivo.ResetLocale && impulsivo.AzzeraRitardo && impulsivo.MasterAlarm);
            Assert.Equal(new byte[] { 0x1E, 0x85, 4, 6, 0x0C, 0x35, 9, 0x1E, 0x06, 5 },
                         new[] { stabile.Config, stabile.Bitmap1, stabile.TempoReset, stabile.TempoRipristino,
                                 sirena.Config, sirena.Bitmap1, sirena.TempoReset, impulsivo.Config, impulsivo.Bitmap1, impulsivo.TempoReset });
        }

        [Fact]
        public void Create_ManualAndLinearPointsDecodeBitmap1AndClampTheWeight()
        {
            // Weight is held to the range 1 to 5: 0 comes back as 1, and 9 comes back as 5.
            Punto_05Manuale manuale = Assert.IsType<Punto_05Manuale>(Crea(Punto.Tipo_e._05_Manuale, bitmap1: 0x05, peso: 0));
            Punto_07RivelatoreLineare lineare = Assert.IsType<Punto_07RivelatoreLineare>(Crea(Punto.Tipo_e._07_Rivelatore_Lineare, bitmap1: 0x02, peso: 9));

            Assert.True(manuale.Escluso && manuale.MasterAlarm && !manuale.AzzeraRitardo);
            Assert.True(lineare.AzzeraRitardo && !lineare.Escluso);
            Assert.Equal(new byte[] { 0x05, 1, 0x02, 5 }, new[] { manuale.Bitmap1, manuale.Peso, lineare.Bitmap1, lineare.Peso });
        }

        [Theory]
        [InlineData(Punto.Tipo_e._00_Non_presente)]
        [InlineData(Punto.Tipo_e._99_ERROR)]
        [InlineData((Punto.Tipo_e)20)]
        public void Create_UnknownTypeGivesANonPresentPointWithNoZone(Punto.Tipo_e tipo)
        {
            // Type 0, the error type and an undefined number all give a non-present point with
            // type ID "00", and the zone of 7 is dropped.
            Punto p = Crea(tipo, zona: 7);

            Assert.IsType<Punto_00NonPresente>(p);
            Assert.False(p.IsPresent());
            Assert.Equal("00", p.Tipo.GetID());
            Assert.Equal(MellaRio.Data_Zone.Default_Zone, p.Zona);
        }

        [Fact]
        public void MyDictionary_AddsSetsAndListsZonesInOrder()
        {
            MyDictionary d = new MyDictionary();
            // An empty dictionary reports int.MaxValue as its smallest zone.
            Assert.Equal(int.MaxValue, d.Min);

            d.Add(8);
            // Adding zone 8 again with times replaces its times. Adding zone 3 again with no times
            // keeps the times it already had.
            d.Add(3, Punto_03ModuloUscita.AttivazionteTemporizzata_e.T0_ON, Punto_03ModuloUscita.AttivazionteTemporizzata_e.T1_ON);
            d.Add(8, Punto_03ModuloUscita.AttivazionteTemporizzata_e.T0_OFF, Punto_03ModuloUscita.AttivazionteTemporizzata_e.T2_ON);
            d.Add(3);

            Assert.Equal(3, d.Min);
            // Zones are listed in ascending order, whatever order they were added in.
            Assert.Equal(new[] { 3, 8 }, d.GetZones());
            Assert.Equal((Punto_03ModuloUscita.AttivazionteTemporizzata_e.T0_ON, Punto_03ModuloUscita.AttivazionteTemporizzata_e.T1_ON), d[3]);
            Assert.Equal((Punto_03ModuloUscita.AttivazionteTemporizzata_e.T0_OFF, Punto_03ModuloUscita.AttivazionteTemporizzata_e.T2_ON), d[8]);
            // Set works only on a zone that already exists: it returns false for zone 5 and does
            // not add it.
            Assert.False(d.Set(5, Punto_03ModuloUscita.AttivazionteTemporizzata_e.T0_ON, Punto_03ModuloUscita.AttivazionteTemporizzata_e.T0_ON));
            Assert.False(d.Contains(5));

            d = new MyDictionary();
            d.Add(6);
            // A zone added without times gets NO_TIME_ACT for both.
            Assert.Equal((Punto_03ModuloUscita.AttivazionteTemporizzata_e.NO_TIME_ACT, Punto_03ModuloUscita.AttivazionteTemporizzata_e.NO_TIME_ACT), d[6]);
        }
    }
}
