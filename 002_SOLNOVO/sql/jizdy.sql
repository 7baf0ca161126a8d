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
	[divize] int NULL,
	[znacka] nvarchar(50) NULL,
	[spz] nvarchar(20) NULL,
	[druh] int NULL DEFAULT 1,
	[typ] int NOT NULL DEFAULT 1,
	[ridic] int NULL,
	[typosoby] int NULL,
	[vicefirem] bit NOT NULL DEFAULT 0,
	[uzaverka] datetime NULL,
	[datumod] datetime NULL,
	[datumdo] datetime NULL,
	[normy] int NOT NULL DEFAULT 0,
	[spotreba1] float NULL,
	[spotreba2] float NULL,
	[spotreba3] float NULL,
	[spotreba4] float NULL,
	[spotreba5] float NULL,
	[spotreba] float NULL,
	[letnizimni] bit NOT NULL DEFAULT 0,
	[palivo] int NOT NULL DEFAULT 3,
	[lpg] bit NOT NULL DEFAULT 0,
	[cenyphm] int NOT NULL DEFAULT 0,
	[cenalitr] float NULL,
	[cenalpg] float NULL,
	[lpgjizda] int NOT NULL DEFAULT 1,
	[lpgkm] float NULL,
	[nadrz] float NULL,
	[sledovani] int NOT NULL DEFAULT 1,
	[tachotyp] int NOT NULL DEFAULT 0,
	[pojistka] nvarchar(50) NULL,
	[privesne] bit NOT NULL DEFAULT 0,
	[modifikace] bit NOT NULL DEFAULT 0,
	[automat] bit NOT NULL DEFAULT 0,
	[prestavky] bit NOT NULL DEFAULT 0,
	[casvyjezdu] datetime NULL,
	[casprestavky] datetime NULL,
	[limity] int NULL,
	[objem] int NULL,
	[napravy] int NULL,
	[hmotnost] int NULL,
	[pred1989] bit NOT NULL DEFAULT 0,
	[registrace] datetime NULL,
	[po] bit NOT NULL DEFAULT 0,
	[ut] bit NOT NULL DEFAULT 0,
	[st] bit NOT NULL DEFAULT 0,
	[ct] bit NOT NULL DEFAULT 0,
	[pa] bit NOT NULL DEFAULT 0,
	[so] bit NOT NULL DEFAULT 0,
	[ne] bit NOT NULL DEFAULT 0
)
GO
-- the other companies a car drives for
CREATE TABLE [dbo].[auta_firmy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[auto] int NOT NULL,
	[firma] int NOT NULL
)
GO
-- odometer (or engine-hour) and tank states of a car at a date
CREATE TABLE [dbo].[auta_tacho] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[auto] int NOT NULL,
	[datum] datetime NULL,
	[stav] float NULL,
	[poznamka] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[auta_nadrz] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[auto] int NOT NULL,
	[datum] datetime NULL,
	[stav] float NULL,
	[poznamka] nvarchar(100) NULL
)
GO
-- periods in which the car may not be driven, and in which it is not in use
CREATE TABLE [dbo].[auta_zakazy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[auto] int NOT NULL,
	[datumod] datetime NULL,
	[datumdo] datetime NULL,
	[duvod] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[auta_vyluky] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[auto] int NOT NULL,
	[datumod] datetime NULL,
	[datumdo] datetime NULL,
	[poznamka] nvarchar(100) NULL
)
GO
CREATE TABLE [dbo].[auta_naklady] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[auto] int NOT NULL,
	[datum] datetime NULL,
	[popis] nvarchar(100) NULL,
	[castka] money NULL,
	[opakdatum] datetime NULL
)
GO
CREATE TABLE [dbo].[auta_upozorneni] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[auto] int NOT NULL,
	[datum] datetime NULL,
	[popis] nvarchar(200) NULL
)
GO
-- consumption norms: typ 0 for driving (l/100 km), 1 for engine hours (l/mth)
CREATE TABLE [dbo].[auta_normy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[auto] int NOT NULL,
	[typ] int NOT NULL DEFAULT 0,
	[nazev] nvarchar(50) NULL,
	[letni] float NULL,
	[zimni] float NULL
)
GO
-- the dates of the switch to the summer and the winter norms in a year
CREATE TABLE [dbo].[auta_zima] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[auto] int NOT NULL,
	[rok] int NULL,
	[datumjaro] datetime NULL,
	[datumpodzim] datetime NULL
)
GO
CREATE TABLE [dbo].[auta_dokumenty] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[auto] int NOT NULL,
	[nazev] nvarchar(255) NULL,
	[cesta] nvarchar(255) NULL,
	[popis] nvarchar(100) NULL
)
GO
-- fuel cards; the imports of a card provider's files (provider CCS) bring them
CREATE TABLE [dbo].[karty] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[provider] nvarchar(10) NULL,
	[cislo] nvarchar(22) NULL,
	[auto] int NULL,
	[platnost] datetime NULL,
	[poznamka] nvarchar(100) NULL
)
GO
-- the fuel-card grid of a car edits a card with all its values and deletes it with its id alone
CREATE PROCEDURE [dbo].[auto_karty] @id int, @cislo nvarchar(22) = NULL, @platnost datetime = NULL, @poznamka nvarchar(100) = NULL
AS
if @cislo is null
  delete from karty where id = @id
else
  update karty set platnost = @platnost, poznamka = @poznamka where id = @id
GO
CREATE TABLE [dbo].[druhy_vozidel] (
	[id] int NOT NULL PRIMARY KEY,
	[nazev] nvarchar(50) NOT NULL
)
GO
INSERT INTO [dbo].[druhy_vozidel] ([id], [nazev]) VALUES (1, N'Osobní automobil')
INSERT INTO [dbo].[druhy_vozidel] ([id], [nazev]) VALUES (2, N'Nákladní automobil')
INSERT INTO [dbo].[druhy_vozidel] ([id], [nazev]) VALUES (3, N'Návěs')
INSERT INTO [dbo].[druhy_vozidel] ([id], [nazev]) VALUES (4, N'Přívěs')
INSERT INTO [dbo].[druhy_vozidel] ([id], [nazev]) VALUES (5, N'Autobus')
GO
CREATE TABLE [dbo].[limity_euro] (
	[id] int NOT NULL PRIMARY KEY,
	[nazev] nvarchar(50) NOT NULL
)
GO
INSERT INTO [dbo].[limity_euro] ([id], [nazev]) VALUES (1, N'splňuje limity EURO 1')
INSERT INTO [dbo].[limity_euro] ([id], [nazev]) VALUES (2, N'splňuje limity EURO 2')
INSERT INTO [dbo].[limity_euro] ([id], [nazev]) VALUES (3, N'splňuje limity EURO 3')
INSERT INTO [dbo].[limity_euro] ([id], [nazev]) VALUES (4, N'splňuje limity EURO 4')
INSERT INTO [dbo].[limity_euro] ([id], [nazev]) VALUES (5, N'splňuje limity EURO 5')
GO
-- the trips of the log book: a trip (or a fuel purchase alone) of a car for a company on a day;
-- zacatek is the day with the departure time, the order of the trips in the odometer walk
CREATE TABLE [dbo].[jizdy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[firma] int NULL,
	[auto] int NULL,
	[datum] datetime NULL,
	[zacatek] datetime NULL,
	[odjezd] datetime NULL,
	[prijezd] datetime NULL,
	[ucel] int NULL,
	[ucelnazev] nvarchar(100) NULL,
	[ucelnazev1] nvarchar(100) NULL,
	[ucelnazev2] nvarchar(100) NULL,
	[trasa] nvarchar(255) NULL,
	[delka] int NULL,
	[delka2] int NULL,
	[lpgkm] int NULL,
	[mnozstvi] float NULL,
	[cena] money NULL,
	[nakuplpg] bit NOT NULL DEFAULT 0,
	[pumpa_misto] nvarchar(50) NULL,
	[pumpa_datum] datetime NULL,
	[ridic] int NULL,
	[poznamka] nvarchar(255) NULL,
	[nahrada] money NULL,
	[cena_phm] money NULL,
	[cenalpg] money NULL,
	[cenazdokladu] bit NOT NULL DEFAULT 0,
	[normaj1] int NULL,
	[normaj2] int NULL,
	[normam1] int NULL,
	[normam2] int NULL,
	[mth1] datetime NULL,
	[mth2] datetime NULL,
	[prives] bit NOT NULL DEFAULT 0
)
GO
-- purposes of a trip; a private trip (1) has no reimbursement
CREATE TABLE [dbo].[ucely] (
	[id] int NOT NULL PRIMARY KEY,
	[nazev] nvarchar(50) NOT NULL
)
GO
INSERT INTO [dbo].[ucely] ([id], [nazev]) VALUES (1, N'Soukromá jízda')
INSERT INTO [dbo].[ucely] ([id], [nazev]) VALUES (2, N'Služební jízda')
GO
-- the usual routes of a company, of one of its cars or (auto NULL) of all of them
CREATE TABLE [dbo].[trasy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[firma] int NOT NULL,
	[auto] int NULL,
	[trasa] nvarchar(255) NULL,
	[delka] int NULL,
	[ucel] int NULL,
	[ridic] int NULL,
	[odjezd] datetime NULL,
	[prijezd] datetime NULL
)
GO
-- the days of a month, that the log book lists one by one
CREATE TABLE [dbo].[dny_mesice] (
	[den] int NOT NULL PRIMARY KEY
)
GO
INSERT INTO [dbo].[dny_mesice] VALUES (1)
INSERT INTO [dbo].[dny_mesice] VALUES (2)
INSERT INTO [dbo].[dny_mesice] VALUES (3)
INSERT INTO [dbo].[dny_mesice] VALUES (4)
INSERT INTO [dbo].[dny_mesice] VALUES (5)
INSERT INTO [dbo].[dny_mesice] VALUES (6)
INSERT INTO [dbo].[dny_mesice] VALUES (7)
INSERT INTO [dbo].[dny_mesice] VALUES (8)
INSERT INTO [dbo].[dny_mesice] VALUES (9)
INSERT INTO [dbo].[dny_mesice] VALUES (10)
INSERT INTO [dbo].[dny_mesice] VALUES (11)
INSERT INTO [dbo].[dny_mesice] VALUES (12)
INSERT INTO [dbo].[dny_mesice] VALUES (13)
INSERT INTO [dbo].[dny_mesice] VALUES (14)
INSERT INTO [dbo].[dny_mesice] VALUES (15)
INSERT INTO [dbo].[dny_mesice] VALUES (16)
INSERT INTO [dbo].[dny_mesice] VALUES (17)
INSERT INTO [dbo].[dny_mesice] VALUES (18)
INSERT INTO [dbo].[dny_mesice] VALUES (19)
INSERT INTO [dbo].[dny_mesice] VALUES (20)
INSERT INTO [dbo].[dny_mesice] VALUES (21)
INSERT INTO [dbo].[dny_mesice] VALUES (22)
INSERT INTO [dbo].[dny_mesice] VALUES (23)
INSERT INTO [dbo].[dny_mesice] VALUES (24)
INSERT INTO [dbo].[dny_mesice] VALUES (25)
INSERT INTO [dbo].[dny_mesice] VALUES (26)
INSERT INTO [dbo].[dny_mesice] VALUES (27)
INSERT INTO [dbo].[dny_mesice] VALUES (28)
INSERT INTO [dbo].[dny_mesice] VALUES (29)
INSERT INTO [dbo].[dny_mesice] VALUES (30)
INSERT INTO [dbo].[dny_mesice] VALUES (31)
GO
-- public holidays on fixed days (Czech law); Easter Monday is computed by the log book, Good
-- Friday from it by the commands
CREATE TABLE [dbo].[svatky] (
	[mesic] int NOT NULL,
	[den] int NOT NULL,
	[nazev] nvarchar(50) NOT NULL
)
GO
INSERT INTO [dbo].[svatky] VALUES (1, 1, N'Den obnovy samostatného českého státu')
INSERT INTO [dbo].[svatky] VALUES (5, 1, N'Svátek práce')
INSERT INTO [dbo].[svatky] VALUES (5, 8, N'Den vítězství')
INSERT INTO [dbo].[svatky] VALUES (7, 5, N'Den slovanských věrozvěstů Cyrila a Metoděje')
INSERT INTO [dbo].[svatky] VALUES (7, 6, N'Den upálení mistra Jana Husa')
INSERT INTO [dbo].[svatky] VALUES (9, 28, N'Den české státnosti')
INSERT INTO [dbo].[svatky] VALUES (10, 28, N'Den vzniku samostatného československého státu')
INSERT INTO [dbo].[svatky] VALUES (11, 17, N'Den boje za svobodu a demokracii')
INSERT INTO [dbo].[svatky] VALUES (12, 24, N'Štědrý den')
INSERT INTO [dbo].[svatky] VALUES (12, 25, N'1. svátek vánoční')
INSERT INTO [dbo].[svatky] VALUES (12, 26, N'2. svátek vánoční')
GO
-- the basic reimbursement per km of a private car and the average fuel prices by year, as the
-- yearly decree of the ministry sets them (palivo: 3 Natural 95, 5 Super Plus 98, 6 Nafta); a
-- later year uses the last decree given here
CREATE TABLE [dbo].[sazby] (
	[rok] int NOT NULL PRIMARY KEY,
	[nahrada_km] money NOT NULL
)
GO
INSERT INTO [dbo].[sazby] VALUES (2020, 4.40)
INSERT INTO [dbo].[sazby] VALUES (2021, 4.40)
INSERT INTO [dbo].[sazby] VALUES (2022, 4.70)
INSERT INTO [dbo].[sazby] VALUES (2023, 5.20)
INSERT INTO [dbo].[sazby] VALUES (2024, 5.60)
INSERT INTO [dbo].[sazby] VALUES (2025, 5.80)
GO
CREATE TABLE [dbo].[ceny_phm] (
	[rok] int NOT NULL,
	[palivo] int NOT NULL,
	[cena] money NOT NULL
)
GO
INSERT INTO [dbo].[ceny_phm] VALUES (2020, 3, 32.00)
INSERT INTO [dbo].[ceny_phm] VALUES (2020, 5, 35.40)
INSERT INTO [dbo].[ceny_phm] VALUES (2020, 6, 31.80)
INSERT INTO [dbo].[ceny_phm] VALUES (2021, 3, 27.80)
INSERT INTO [dbo].[ceny_phm] VALUES (2021, 5, 31.00)
INSERT INTO [dbo].[ceny_phm] VALUES (2021, 6, 26.90)
INSERT INTO [dbo].[ceny_phm] VALUES (2022, 3, 37.10)
INSERT INTO [dbo].[ceny_phm] VALUES (2022, 5, 40.50)
INSERT INTO [dbo].[ceny_phm] VALUES (2022, 6, 36.10)
INSERT INTO [dbo].[ceny_phm] VALUES (2023, 3, 41.20)
INSERT INTO [dbo].[ceny_phm] VALUES (2023, 5, 44.50)
INSERT INTO [dbo].[ceny_phm] VALUES (2023, 6, 44.10)
INSERT INTO [dbo].[ceny_phm] VALUES (2024, 3, 38.20)
INSERT INTO [dbo].[ceny_phm] VALUES (2024, 5, 43.50)
INSERT INTO [dbo].[ceny_phm] VALUES (2024, 6, 38.70)
INSERT INTO [dbo].[ceny_phm] VALUES (2025, 3, 35.80)
INSERT INTO [dbo].[ceny_phm] VALUES (2025, 5, 39.70)
INSERT INTO [dbo].[ceny_phm] VALUES (2025, 6, 34.70)
GO
-- travel orders of the contacts: stav 1 before the trip, 2 settled; typ 1 domestic, 0 foreign
CREATE TABLE [dbo].[prikazy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[kontakt] int NULL,
	[firma] int NULL,
	[rok] int NULL,
	[datum] datetime NULL,
	[pocatek] nvarchar(100) NULL,
	[jednani] nvarchar(100) NULL,
	[konec] nvarchar(100) NULL,
	[ucel] int NULL,
	[stav] int NOT NULL DEFAULT 1,
	[typ] int NOT NULL DEFAULT 1
)
GO
-- travel orders: the means of transport; 5 to 9 go by a car of the company's list
CREATE TABLE [dbo].[prostredky] (
	[id] int NOT NULL PRIMARY KEY,
	[nazev] nvarchar(50) NOT NULL
)
GO
INSERT INTO [dbo].[prostredky] VALUES (1, N'Vlak')
INSERT INTO [dbo].[prostredky] VALUES (2, N'Autobus')
INSERT INTO [dbo].[prostredky] VALUES (3, N'Městská hromadná doprava')
INSERT INTO [dbo].[prostredky] VALUES (4, N'Letadlo')
INSERT INTO [dbo].[prostredky] VALUES (5, N'Služební vozidlo')
INSERT INTO [dbo].[prostredky] VALUES (6, N'Soukromé vozidlo')
INSERT INTO [dbo].[prostredky] VALUES (7, N'Soukromé vozidlo s přívěsem')
INSERT INTO [dbo].[prostredky] VALUES (8, N'Vypůjčené vozidlo')
INSERT INTO [dbo].[prostredky] VALUES (9, N'Motocykl')
INSERT INTO [dbo].[prostredky] VALUES (10, N'Pěšky')
GO
-- countries (200 the Czech Republic)
CREATE TABLE [dbo].[zeme] (
	[id] int NOT NULL PRIMARY KEY,
	[nazev] nvarchar(60) NOT NULL
)
GO
INSERT INTO [dbo].[zeme] VALUES (200, N'Česká republika')
GO
-- the purposes of business trips
CREATE TABLE [dbo].[cp_ucely] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[nazev] nvarchar(100) NOT NULL
)
GO
-- the meeting places of an order that has more than one
CREATE TABLE [dbo].[prikazy_mista] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[prikaz] int NOT NULL,
	[misto] nvarchar(100) NULL,
	[zeme] int NULL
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
