/*
 * One row of the workspace table [Punti]: the configuration bytes of one point, as Punto.Create
 * takes them. Tipo holds the number of Punto.Tipo_e.
 */
using System;

namespace AccessDataModel
{
    public class Punti : FAPDBTable
    {
        public int ID { get; set; }
        public byte Linea { get; set; }
        public byte Tipo { get; set; }
        public byte Stato { get; set; }
        public UInt16 Zona { get; set; }
        public byte Config { get; set; }
        public byte Peso { get; set; }
        public byte Bitmap0 { get; set; }
        public byte Bitmap1 { get; set; }
        public byte ModoAttuatore { get; set; }
        public byte LocateInfo { get; set; }
        public byte Measure1 { get; set; }
        public byte Measure2 { get; set; }
        public byte Timer1 { get; set; }
        public byte Timer2 { get; set; }
        public UInt16 CodiceFirmware { get; set; }
        public byte ModuleFirmwareVersion { get; set; }
    }
}
