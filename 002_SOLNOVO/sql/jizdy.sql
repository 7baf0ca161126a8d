-- The application database. The stand-in for SQL Server (stubs/SqlServer) creates it from this
-- script when its data folder has none, as an installer would attach it. DatabaseManager checks
-- that the six tables exist and compares settings.sql_build with the builds in update.xml.
CREATE TABLE [dbo].[firmy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[nazev] nvarchar(100) NULL,
	[adresa1] nvarchar(100) NULL,
	[adresa2] nvarchar(100) NULL,
	[adresa3] nvarchar(10) NULL,
	[rozpoctova] bit NOT NULL DEFAULT 0,
	[typceny] bit NOT NULL DEFAULT 0
)
GO
CREATE TABLE [dbo].[kontakty] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[firma] int NOT NULL,
	[titul] nvarchar(20) NULL,
	[jmeno] nvarchar(50) NULL,
	[prijmeni] nvarchar(50) NULL,
	[adresa1] nvarchar(100) NULL,
	[adresa2] nvarchar(100) NULL,
	[adresa3] nvarchar(10) NULL,
	[uzaverka] datetime NULL,
	[cislo] nvarchar(20) NULL,
	[divize] int NULL,
	[ridic] bit NOT NULL DEFAULT 1,
	[podnikatel] bit NOT NULL DEFAULT 0,
	[prijeti] datetime NULL,
	[ukonceni] datetime NULL,
	[po] bit NOT NULL DEFAULT 0,
	[ut] bit NOT NULL DEFAULT 0,
	[st] bit NOT NULL DEFAULT 0,
	[ct] bit NOT NULL DEFAULT 0,
	[pa] bit NOT NULL DEFAULT 0,
	[so] bit NOT NULL DEFAULT 0,
	[ne] bit NOT NULL DEFAULT 0,
	[dallas] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[auta] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[firma] int NULL,
	[divize] int NULL
)
GO
CREATE TABLE [dbo].[jizdy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[firma] int NULL,
	[auto] int NULL,
	[ridic] int NULL
)
GO
CREATE TABLE [dbo].[prikazy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[kontakt] int NULL
)
GO
CREATE TABLE [dbo].[divize] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[firma] int NOT NULL,
	[nazev] nvarchar(50) NULL
)
GO
CREATE TABLE [dbo].[firmy_plan] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[firma] int NOT NULL,
	[rok] int NULL,
	[castka] money NULL
)
GO
CREATE TABLE [dbo].[kontakty_zakazy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[kontakt] int NOT NULL,
	[datumod] datetime NULL,
	[datumdo] datetime NULL,
	[duvod] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[tituly] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[nazev] nvarchar(20) NOT NULL
)
GO
INSERT INTO [dbo].[tituly] ([nazev]) VALUES (N'Bc.')
INSERT INTO [dbo].[tituly] ([nazev]) VALUES (N'Ing.')
INSERT INTO [dbo].[tituly] ([nazev]) VALUES (N'Ing. arch.')
INSERT INTO [dbo].[tituly] ([nazev]) VALUES (N'Mgr.')
INSERT INTO [dbo].[tituly] ([nazev]) VALUES (N'MUDr.')
INSERT INTO [dbo].[tituly] ([nazev]) VALUES (N'JUDr.')
INSERT INTO [dbo].[tituly] ([nazev]) VALUES (N'PhDr.')
INSERT INTO [dbo].[tituly] ([nazev]) VALUES (N'RNDr.')
INSERT INTO [dbo].[tituly] ([nazev]) VALUES (N'doc.')
INSERT INTO [dbo].[tituly] ([nazev]) VALUES (N'prof.')
GO
CREATE TABLE [dbo].[settings] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[sql_build] int NOT NULL
)
GO
INSERT INTO [dbo].[settings] ([sql_build]) VALUES (1)
GO
