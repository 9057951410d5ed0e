-- Stand-in for Microsoft SQL Server (test replacement, not the real server).
-- Schema of the accounting system's own host databases, only the tables and columns that the two
-- programs read or write. Run through the stand-in's engine by MotorEsquema.CrearEmpresa.
IF NOT EXISTS (SELECT * FROM master..sysdatabases WHERE name = 'CompacWAdmin')
BEGIN
    CREATE DATABASE CompacWAdmin
    CREATE TABLE CompacWAdmin.dbo.Empresas (
        CIDEMPRESA int NOT NULL PRIMARY KEY,
        CNOMBREEMPRESA varchar(150) NOT NULL DEFAULT '',
        CRUTADATOS varchar(253) NOT NULL DEFAULT '')
END
IF NOT EXISTS (SELECT * FROM master..sysdatabases WHERE name = 'RepositorioAdminPAQ')
BEGIN
    CREATE DATABASE RepositorioAdminPAQ
    CREATE TABLE RepositorioAdminPAQ.dbo.CAC10000 (
        CLAVE varchar(20) NOT NULL DEFAULT '',
        NIVEL int NOT NULL DEFAULT 0)
    CREATE TABLE RepositorioAdminPAQ.dbo.CAC20000 (
        PROCESO varchar(20) NOT NULL DEFAULT '',
        IDSISTEMA int NOT NULL DEFAULT 0,
        NIVEL int NOT NULL DEFAULT 0,
        ESTADO int NOT NULL DEFAULT 0)
END
IF NOT EXISTS (SELECT * FROM master..sysdatabases WHERE name = 'ADD_Catalogos')
BEGIN
    CREATE DATABASE ADD_Catalogos
    CREATE TABLE ADD_Catalogos.dbo.c_RegimenFiscal (
        Codigo varchar(3) NOT NULL DEFAULT '',
        Valor varchar(250) NOT NULL DEFAULT '')
END
