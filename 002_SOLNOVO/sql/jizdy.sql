-- The application database. The stand-in for SQL Server (stubs/SqlServer) creates it from this
-- script when its data folder has none, as an installer would attach it. DatabaseManager checks
-- that the six tables exist and compares settings.sql_build with the builds in update.xml.
CREATE TABLE [dbo].[firmy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[kontakty] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[auta] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[jizdy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[prikazy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY
)
GO
CREATE TABLE [dbo].[settings] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[sql_build] int NOT NULL
)
GO
INSERT INTO [dbo].[settings] ([sql_build]) VALUES (1)
GO
