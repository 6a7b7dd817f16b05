-- Schema of the workspace table the converter reads: one row a point, as WorkspaceDB.FromAccess takes it.
CREATE TABLE [Punti] (
    [ID] INTEGER PRIMARY KEY,
    [Linea] INTEGER,
    [Tipo] INTEGER,
    [Stato] INTEGER,
    [Zona] INTEGER,
    [Config] INTEGER,
    [Peso] INTEGER,
    [Bitmap0] INTEGER,
    [Bitmap1] INTEGER,
    [ModoAttuatore] INTEGER,
    [LocateInfo] INTEGER,
    [Measure1] INTEGER,
    [Measure2] INTEGER,
    [Timer1] INTEGER,
    [Timer2] INTEGER,
    [CodiceFirmware] INTEGER,
    [ModuleFirmwareVersion] INTEGER
);
