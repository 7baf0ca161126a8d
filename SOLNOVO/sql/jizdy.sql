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
	[typceny] bit NOT NULL DEFAULT 0,
	[ccs] nvarchar(10) NULL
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
-- a car's basic rate per km and fuel price in a year (its own price, or the decree's average for
-- its fuel) and its consumption norm
CREATE PROCEDURE [dbo].[auto_sazby] @auto int, @rok int, @nahrada_km money = NULL OUTPUT, @cena money = NULL OUTPUT, @spotreba float = NULL OUTPUT
AS
select @nahrada_km = nahrada_km from sazby where rok = (select max(rok) from sazby where rok <= @rok)
select @spotreba = isnull(a.spotreba, 0), @cena = case when a.cenyphm = 1 then a.cenalitr
  else (select c.cena from ceny_phm c where c.palivo = a.palivo and c.rok = (select max(rok) from ceny_phm where rok <= @rok)) end
from auta a where a.id = @auto
GO
-- 1 when the car may not be driven on the day: a banned or unused period, a banned weekday,
-- outside its service
CREATE PROCEDURE [dbo].[auto_zakaz] @auto int, @datum datetime, @zakaz int = NULL OUTPUT
AS
declare @dt int
set @dt = (datepart(weekday, @datum) + 5) % 7 + 1
select @zakaz = case when exists (select * from auta_zakazy where auto = @auto and @datum >= datumod and (datumdo is null or @datum <= datumdo))
  or exists (select * from auta_vyluky where auto = @auto and @datum >= datumod and (datumdo is null or @datum <= datumdo))
  or exists (select * from auta a where a.id = @auto and (a.datumod > @datum or a.datumdo < @datum
    or (@dt = 1 and a.po = 1) or (@dt = 2 and a.ut = 1) or (@dt = 3 and a.st = 1) or (@dt = 4 and a.ct = 1)
    or (@dt = 5 and a.pa = 1) or (@dt = 6 and a.so = 1) or (@dt = 7 and a.ne = 1)))
  then 1 else 0 end
GO
-- a car's odometer at the start of the day @od: the last state entered on or before that day and
-- the trips since, else back from its first state after it less the trips before that state
CREATE PROCEDURE [dbo].[auto_tacho] @auto int, @od datetime, @tacho float = NULL OUTPUT
AS
declare @a datetime, @e datetime
select top 1 @a = datum, @tacho = stav from auta_tacho where auto = @auto and datediff(day, datum, @od) >= 0 order by datum desc
if @a is null
  select top 1 @e = datum, @tacho = stav from auta_tacho where auto = @auto order by datum
if @e is null
  select @tacho = isnull(@tacho, 0) + isnull(sum(isnull(delka, 0) + isnull(delka2, 0)), 0) from jizdy
  where auto = @auto and datediff(day, @od, datum) < 0 and (@a is null or zacatek >= @a)
else
  select @tacho = @tacho - isnull(sum(isnull(delka, 0) + isnull(delka2, 0)), 0) from jizdy
  where auto = @auto and datediff(day, @od, datum) >= 0 and zacatek < @e
GO
-- travel orders of the contacts: stav 1 before the trip, 2 settled; typ 1 domestic, 0 foreign; abroad
-- the meal allowance is reduced for each free meal by 70, 35 or 25 % (kracenizp1, 6, 12) as the
-- Labour Code says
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
	[typ] int NOT NULL DEFAULT 1,
	[zjizd] int NOT NULL DEFAULT 0,
	[cislo] nvarchar(20) NULL,
	[hodina] datetime NULL,
	[zemep] int NOT NULL DEFAULT 200,
	[zemej] int NOT NULL DEFAULT 200,
	[zemek] int NOT NULL DEFAULT 200,
	[datumkonec] datetime NULL,
	[jinyucel] nvarchar(200) NULL,
	[prostredek] int NOT NULL DEFAULT 1,
	[auto] int NULL,
	[silnicnidan] bit NOT NULL DEFAULT 0,
	[vydaje] money NULL,
	[zahranicni] bit NOT NULL DEFAULT 0,
	[poznamka] nvarchar(1000) NULL,
	[tiskpoznamky] bit NOT NULL DEFAULT 0,
	[doklady] nvarchar(500) NULL,
	[dokladcislo] nvarchar(50) NULL,
	[povolil] int NULL,
	[povolildne] datetime NULL,
	[zprava] datetime NULL,
	[schvalil] int NULL,
	[schvalildne] datetime NULL,
	[vyuctoval] int NULL,
	[vyuctovaldne] datetime NULL,
	[upravil] int NULL,
	[upravildne] datetime NULL,
	[vyplatil] int NULL,
	[vyplatildne] datetime NULL,
	[doplatekprijal] int NULL,
	[doplatekprijaldne] datetime NULL,
	[doplatekvyplatil] int NULL,
	[doplatekvyplatildne] datetime NULL,
	[vyuctovanischvalil] int NULL,
	[vyuctovanischvalildne] datetime NULL,
	[zaokrouhleni] int NOT NULL DEFAULT 0,
	[zaokrtyp] int NOT NULL DEFAULT 1,
	[sazba5] money NULL,
	[sazba12] money NULL,
	[sazba18] money NULL,
	[kraceni5] money NULL,
	[kraceni12] money NULL,
	[kraceni18] money NULL,
	[jidlo] int NOT NULL DEFAULT 0,
	[snizeni] int NOT NULL DEFAULT 0,
	[kapesne] int NOT NULL DEFAULT 0,
	[kracenizp1] int NULL DEFAULT 70,
	[kracenizp6] int NULL DEFAULT 35,
	[kracenizp12] int NULL DEFAULT 25,
	[jidlozp] int NOT NULL DEFAULT 0,
	[zaloha] money NOT NULL DEFAULT 0
)
GO
-- the course of a domestic order: its legs between the places, with departures and arrivals
CREATE TABLE [dbo].[prikazy_prubeh] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[prikaz] int NOT NULL,
	[odkud] nvarchar(100) NULL,
	[kam] nvarchar(100) NULL,
	[od] datetime NULL,
	[do] datetime NULL,
	[prostredek] int NULL,
	[km] int NULL,
	[zeme] int NULL,
	[zeme_do] int NULL
)
GO
-- the transit countries of a foreign order: the trip crosses from zeme_z through zeme to zeme_do
CREATE TABLE [dbo].[prikazy_tranzit] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[prikaz] int NOT NULL,
	[zeme_z] int NOT NULL,
	[zeme_do] int NOT NULL,
	[zeme] int NOT NULL
)
GO
-- the settlement of a domestic order, a row per leg: reimbursements, fares, meal allowance (the
-- day's rate before the reduction in sazbadne), lodging and other expenses
CREATE TABLE [dbo].[prikazy_radky] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[prikaz] int NOT NULL,
	[odkud] nvarchar(100) NULL,
	[kam] nvarchar(100) NULL,
	[od] datetime NULL,
	[do] datetime NULL,
	[prostredek] int NULL,
	[auto] int NULL,
	[km] int NULL,
	[nahrada] money NULL,
	[sazba] nvarchar(50) NULL,
	[nahrada_ph] money NULL,
	[cena] nvarchar(50) NULL,
	[jizdne] money NULL,
	[kraceni] float NULL,
	[sazbadne] money NULL,
	[stravne] money NULL,
	[noclezne] money NULL,
	[vydaje] money NULL,
	[zeme] int NULL,
	[mena] int NULL,
	[cena_l] money NULL,
	[cena_mena] int NULL,
	[jizdne_mena] int NULL,
	[noclezne_mena] int NULL,
	[vydaje_mena] int NULL,
	[zisk] money NULL,
	[zisk_mena] int NULL,
	[kapesne_proc] float NULL,
	[kapesne] money NULL
)
GO
-- the advances of a foreign order: an amount in a currency at a rate for a unit (zakolik), paid in
-- cash (zpusob 1), in advance (2, for the kind druh: 1 fares, 2 lodging, 3 expenses, 4 expenses from
-- profit) or by card (3)
CREATE TABLE [dbo].[prikazy_zalohy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[prikaz] int NOT NULL,
	[castka] money NULL,
	[mena] int NOT NULL DEFAULT 100,
	[kurz] float NULL,
	[zakolik] int NOT NULL DEFAULT 1,
	[zpusob] int NOT NULL DEFAULT 1,
	[druh] int NULL,
	[ucel] nvarchar(50) NULL,
	[datum] datetime NULL,
	[doklad] nvarchar(50) NULL
)
GO
-- the settlement of a foreign order's advances by currency: the balance converted into the
-- currency namenu (the same keeps it) at the rate for a unit, and the part paid in the currency;
-- the sums cp_zalohyprehled computes are kept beside them
CREATE TABLE [dbo].[prikazy_meny] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[prikaz] int NOT NULL,
	[mena] int NOT NULL,
	[namenu] int NULL,
	[kurz] float NULL,
	[zakolik] int NOT NULL DEFAULT 1,
	[datum] datetime NULL,
	[valuty] money NULL,
	[predem] money NULL,
	[prubeh] money NULL,
	[zaloha] money NULL,
	[prepocteno] money NULL,
	[poprepoctu] money NULL,
	[vkc] money NULL
)
GO
-- the fellow travellers of an order, each with the order made for him (prikaz_spolu) once created
CREATE TABLE [dbo].[prikazy_spolu] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[prikaz] int NOT NULL,
	[kontakt] int NOT NULL,
	[prikaz_spolu] int NULL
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
-- currencies (100 the Czech crown)
CREATE TABLE [dbo].[meny] (
	[id] int NOT NULL PRIMARY KEY,
	[zkratka] nvarchar(3) NOT NULL,
	[nazev] nvarchar(50) NOT NULL
)
GO
INSERT INTO [dbo].[meny] VALUES (100, N'CZK', N'Česká koruna')
INSERT INTO [dbo].[meny] VALUES (2, N'EUR', N'Euro')
INSERT INTO [dbo].[meny] VALUES (3, N'USD', N'Americký dolar')
INSERT INTO [dbo].[meny] VALUES (4, N'GBP', N'Britská libra')
INSERT INTO [dbo].[meny] VALUES (5, N'CHF', N'Švýcarský frank')
INSERT INTO [dbo].[meny] VALUES (6, N'PLN', N'Polský zlotý')
GO
-- money exchanged abroad during an order
CREATE TABLE [dbo].[prikazy_smeny] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[prikaz] int NOT NULL,
	[datum] datetime NULL,
	[castka] money NULL,
	[mena_z] int NULL,
	[castka2] money NULL,
	[mena_na] int NULL,
	[kurz] float NULL
)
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
-- the domestic meal allowance (stravné) by period, as the yearly decree of the ministry sets it, at
-- the lower limits of its ranges (the minimum for private employers): sazba5, sazba12 and sazba18
-- for 5 to 12 h, 12 to 18 h and over 18 h; kraceni5, kraceni12 and kraceni18 are, before 2007, the
-- amounts (Kč) by which a free breakfast, lunch and dinner reduce it and, from 2007, the percentage
-- of the rate by which each free meal reduces it in the 5-12 h, 12-18 h and over 18 h bands (70, 35,
-- 25); a date after the last period is to take the last period's rates (CP/Stravne, grid.stravne.xml)
CREATE TABLE [dbo].[stravne] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[datumod] datetime NULL,
	[datumdo] datetime NULL,
	[sazba5] money NULL,
	[sazba12] money NULL,
	[sazba18] money NULL,
	[kraceni5] money NULL,
	[kraceni12] money NULL,
	[kraceni18] money NULL
)
GO
INSERT INTO [dbo].[stravne] ([datumod], [datumdo], [sazba5], [sazba12], [sazba18], [kraceni5], [kraceni12], [kraceni18]) VALUES (convert(datetime, '01.01.2020', 104), convert(datetime, '31.12.2020', 104), 87, 132, 206, 70, 35, 25)
INSERT INTO [dbo].[stravne] ([datumod], [datumdo], [sazba5], [sazba12], [sazba18], [kraceni5], [kraceni12], [kraceni18]) VALUES (convert(datetime, '01.01.2021', 104), convert(datetime, '31.12.2021', 104), 94, 142, 224, 70, 35, 25)
INSERT INTO [dbo].[stravne] ([datumod], [datumdo], [sazba5], [sazba12], [sazba18], [kraceni5], [kraceni12], [kraceni18]) VALUES (convert(datetime, '01.01.2022', 104), convert(datetime, '31.12.2022', 104), 108, 164, 256, 70, 35, 25)
INSERT INTO [dbo].[stravne] ([datumod], [datumdo], [sazba5], [sazba12], [sazba18], [kraceni5], [kraceni12], [kraceni18]) VALUES (convert(datetime, '01.01.2023', 104), convert(datetime, '31.12.2023', 104), 129, 196, 308, 70, 35, 25)
INSERT INTO [dbo].[stravne] ([datumod], [datumdo], [sazba5], [sazba12], [sazba18], [kraceni5], [kraceni12], [kraceni18]) VALUES (convert(datetime, '01.01.2024', 104), convert(datetime, '31.12.2024', 104), 140, 212, 333, 70, 35, 25)
INSERT INTO [dbo].[stravne] ([datumod], [datumdo], [sazba5], [sazba12], [sazba18], [kraceni5], [kraceni12], [kraceni18]) VALUES (convert(datetime, '01.01.2025', 104), convert(datetime, '31.12.2025', 104), 143, 217, 341, 70, 35, 25)
GO
-- the agreed (the company's own) rates and reductions for each period of stravne, in its columns;
-- sjednane_set (periods before 2007) and sjednane07_set (from 2007) add the missing rows with the
-- statutory values (CP/Stravne, grid.sjednane.xml and grid.sjednane07.xml)
CREATE TABLE [dbo].[sjednane] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[stravne] int NOT NULL,
	[sazba5] money NULL,
	[sazba12] money NULL,
	[sazba18] money NULL,
	[kraceni5] money NULL,
	[kraceni12] money NULL,
	[kraceni18] money NULL
)
GO
-- the parts of the world of the country list: a country belongs to the part whose range zemeod to
-- zemedo holds its id (CP/Stravne, listSvet; CP/Zeme)
CREATE TABLE [dbo].[svet] (
	[id] int NOT NULL PRIMARY KEY,
	[nazev] nvarchar(30) NOT NULL,
	[zemeod] int NOT NULL,
	[zemedo] int NOT NULL
)
GO
INSERT INTO [dbo].[svet] VALUES (1, N'Afrika', 400, 499)
INSERT INTO [dbo].[svet] VALUES (2, N'Amerika', 500, 599)
INSERT INTO [dbo].[svet] VALUES (3, N'Asie', 300, 399)
INSERT INTO [dbo].[svet] VALUES (4, N'Austrálie a Oceánie', 600, 699)
INSERT INTO [dbo].[svet] VALUES (5, N'Evropa', 200, 299)
GO
-- the countries besides the Czech Republic (200); the ids are stable and grouped by part of the
-- world (svet): 200-299 Europe, 300-399 Asia, 400-499 Africa, 500-599 America, 600-699 Australia
-- and Oceania; a new country takes the next free id of its part
INSERT INTO [dbo].[zeme] VALUES (201, N'Slovensko')
INSERT INTO [dbo].[zeme] VALUES (202, N'Německo')
INSERT INTO [dbo].[zeme] VALUES (203, N'Rakousko')
INSERT INTO [dbo].[zeme] VALUES (204, N'Polsko')
INSERT INTO [dbo].[zeme] VALUES (205, N'Maďarsko')
INSERT INTO [dbo].[zeme] VALUES (206, N'Slovinsko')
INSERT INTO [dbo].[zeme] VALUES (207, N'Chorvatsko')
INSERT INTO [dbo].[zeme] VALUES (208, N'Itálie')
INSERT INTO [dbo].[zeme] VALUES (209, N'Švýcarsko')
INSERT INTO [dbo].[zeme] VALUES (210, N'Lichtenštejnsko')
INSERT INTO [dbo].[zeme] VALUES (211, N'Francie')
INSERT INTO [dbo].[zeme] VALUES (212, N'Belgie')
INSERT INTO [dbo].[zeme] VALUES (213, N'Nizozemsko')
INSERT INTO [dbo].[zeme] VALUES (214, N'Lucembursko')
INSERT INTO [dbo].[zeme] VALUES (215, N'Spojené království')
INSERT INTO [dbo].[zeme] VALUES (216, N'Irsko')
INSERT INTO [dbo].[zeme] VALUES (217, N'Dánsko')
INSERT INTO [dbo].[zeme] VALUES (218, N'Švédsko')
INSERT INTO [dbo].[zeme] VALUES (219, N'Norsko')
INSERT INTO [dbo].[zeme] VALUES (220, N'Finsko')
INSERT INTO [dbo].[zeme] VALUES (221, N'Island')
INSERT INTO [dbo].[zeme] VALUES (222, N'Estonsko')
INSERT INTO [dbo].[zeme] VALUES (223, N'Lotyšsko')
INSERT INTO [dbo].[zeme] VALUES (224, N'Litva')
INSERT INTO [dbo].[zeme] VALUES (225, N'Španělsko')
INSERT INTO [dbo].[zeme] VALUES (226, N'Portugalsko')
INSERT INTO [dbo].[zeme] VALUES (227, N'Andorra')
INSERT INTO [dbo].[zeme] VALUES (228, N'Monako')
INSERT INTO [dbo].[zeme] VALUES (229, N'San Marino')
INSERT INTO [dbo].[zeme] VALUES (230, N'Vatikán')
INSERT INTO [dbo].[zeme] VALUES (231, N'Malta')
INSERT INTO [dbo].[zeme] VALUES (232, N'Řecko')
INSERT INTO [dbo].[zeme] VALUES (233, N'Kypr')
INSERT INTO [dbo].[zeme] VALUES (234, N'Bulharsko')
INSERT INTO [dbo].[zeme] VALUES (235, N'Rumunsko')
INSERT INTO [dbo].[zeme] VALUES (236, N'Srbsko')
INSERT INTO [dbo].[zeme] VALUES (237, N'Černá Hora')
INSERT INTO [dbo].[zeme] VALUES (238, N'Bosna a Hercegovina')
INSERT INTO [dbo].[zeme] VALUES (239, N'Severní Makedonie')
INSERT INTO [dbo].[zeme] VALUES (240, N'Albánie')
INSERT INTO [dbo].[zeme] VALUES (241, N'Kosovo')
INSERT INTO [dbo].[zeme] VALUES (242, N'Moldavsko')
INSERT INTO [dbo].[zeme] VALUES (243, N'Ukrajina')
INSERT INTO [dbo].[zeme] VALUES (244, N'Bělorusko')
INSERT INTO [dbo].[zeme] VALUES (245, N'Rusko')
INSERT INTO [dbo].[zeme] VALUES (300, N'Turecko')
INSERT INTO [dbo].[zeme] VALUES (301, N'Gruzie')
INSERT INTO [dbo].[zeme] VALUES (302, N'Arménie')
INSERT INTO [dbo].[zeme] VALUES (303, N'Ázerbájdžán')
INSERT INTO [dbo].[zeme] VALUES (304, N'Izrael')
INSERT INTO [dbo].[zeme] VALUES (305, N'Jordánsko')
INSERT INTO [dbo].[zeme] VALUES (306, N'Libanon')
INSERT INTO [dbo].[zeme] VALUES (307, N'Spojené arabské emiráty')
INSERT INTO [dbo].[zeme] VALUES (308, N'Saúdská Arábie')
INSERT INTO [dbo].[zeme] VALUES (309, N'Katar')
INSERT INTO [dbo].[zeme] VALUES (310, N'Kuvajt')
INSERT INTO [dbo].[zeme] VALUES (311, N'Omán')
INSERT INTO [dbo].[zeme] VALUES (312, N'Írán')
INSERT INTO [dbo].[zeme] VALUES (313, N'Irák')
INSERT INTO [dbo].[zeme] VALUES (314, N'Kazachstán')
INSERT INTO [dbo].[zeme] VALUES (315, N'Uzbekistán')
INSERT INTO [dbo].[zeme] VALUES (316, N'Indie')
INSERT INTO [dbo].[zeme] VALUES (317, N'Pákistán')
INSERT INTO [dbo].[zeme] VALUES (318, N'Srí Lanka')
INSERT INTO [dbo].[zeme] VALUES (319, N'Čína')
INSERT INTO [dbo].[zeme] VALUES (320, N'Japonsko')
INSERT INTO [dbo].[zeme] VALUES (321, N'Korejská republika')
INSERT INTO [dbo].[zeme] VALUES (322, N'Mongolsko')
INSERT INTO [dbo].[zeme] VALUES (323, N'Tchaj-wan')
INSERT INTO [dbo].[zeme] VALUES (324, N'Vietnam')
INSERT INTO [dbo].[zeme] VALUES (325, N'Thajsko')
INSERT INTO [dbo].[zeme] VALUES (326, N'Kambodža')
INSERT INTO [dbo].[zeme] VALUES (327, N'Malajsie')
INSERT INTO [dbo].[zeme] VALUES (328, N'Singapur')
INSERT INTO [dbo].[zeme] VALUES (329, N'Indonésie')
INSERT INTO [dbo].[zeme] VALUES (330, N'Filipíny')
INSERT INTO [dbo].[zeme] VALUES (400, N'Egypt')
INSERT INTO [dbo].[zeme] VALUES (401, N'Maroko')
INSERT INTO [dbo].[zeme] VALUES (402, N'Alžírsko')
INSERT INTO [dbo].[zeme] VALUES (403, N'Tunisko')
INSERT INTO [dbo].[zeme] VALUES (404, N'Libye')
INSERT INTO [dbo].[zeme] VALUES (405, N'Senegal')
INSERT INTO [dbo].[zeme] VALUES (406, N'Ghana')
INSERT INTO [dbo].[zeme] VALUES (407, N'Nigérie')
INSERT INTO [dbo].[zeme] VALUES (408, N'Kamerun')
INSERT INTO [dbo].[zeme] VALUES (409, N'Etiopie')
INSERT INTO [dbo].[zeme] VALUES (410, N'Keňa')
INSERT INTO [dbo].[zeme] VALUES (411, N'Uganda')
INSERT INTO [dbo].[zeme] VALUES (412, N'Tanzanie')
INSERT INTO [dbo].[zeme] VALUES (413, N'Angola')
INSERT INTO [dbo].[zeme] VALUES (414, N'Zambie')
INSERT INTO [dbo].[zeme] VALUES (415, N'Mosambik')
INSERT INTO [dbo].[zeme] VALUES (416, N'Namibie')
INSERT INTO [dbo].[zeme] VALUES (417, N'Jihoafrická republika')
INSERT INTO [dbo].[zeme] VALUES (418, N'Madagaskar')
INSERT INTO [dbo].[zeme] VALUES (500, N'Spojené státy americké')
INSERT INTO [dbo].[zeme] VALUES (501, N'Kanada')
INSERT INTO [dbo].[zeme] VALUES (502, N'Mexiko')
INSERT INTO [dbo].[zeme] VALUES (503, N'Guatemala')
INSERT INTO [dbo].[zeme] VALUES (504, N'Kostarika')
INSERT INTO [dbo].[zeme] VALUES (505, N'Panama')
INSERT INTO [dbo].[zeme] VALUES (506, N'Kuba')
INSERT INTO [dbo].[zeme] VALUES (507, N'Dominikánská republika')
INSERT INTO [dbo].[zeme] VALUES (508, N'Kolumbie')
INSERT INTO [dbo].[zeme] VALUES (509, N'Venezuela')
INSERT INTO [dbo].[zeme] VALUES (510, N'Ekvádor')
INSERT INTO [dbo].[zeme] VALUES (511, N'Peru')
INSERT INTO [dbo].[zeme] VALUES (512, N'Bolívie')
INSERT INTO [dbo].[zeme] VALUES (513, N'Brazílie')
INSERT INTO [dbo].[zeme] VALUES (514, N'Paraguay')
INSERT INTO [dbo].[zeme] VALUES (515, N'Uruguay')
INSERT INTO [dbo].[zeme] VALUES (516, N'Argentina')
INSERT INTO [dbo].[zeme] VALUES (517, N'Chile')
INSERT INTO [dbo].[zeme] VALUES (600, N'Austrálie')
INSERT INTO [dbo].[zeme] VALUES (601, N'Nový Zéland')
GO
-- the foreign meal allowance of a country (zeme): the basic rate (sazba) in a currency (meny) from
-- datumod to datumdo (CP/Stravne, grid.zahranicni.xml): the decree's rates (vyhláška č. 401/2023 Sb.)
-- of the neighbouring countries, valid on until a later row; the others are entered in Stravne
CREATE TABLE [dbo].[zahrstravne] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[zeme] int NOT NULL,
	[datumod] datetime NULL,
	[datumdo] datetime NULL,
	[sazba] money NULL,
	[mena] int NULL
)
GO
INSERT INTO [dbo].[zahrstravne] ([zeme], [datumod], [sazba], [mena]) VALUES (201, '2024-01-01 00:00:00.000', 45, 2)
INSERT INTO [dbo].[zahrstravne] ([zeme], [datumod], [sazba], [mena]) VALUES (202, '2024-01-01 00:00:00.000', 45, 2)
INSERT INTO [dbo].[zahrstravne] ([zeme], [datumod], [sazba], [mena]) VALUES (203, '2024-01-01 00:00:00.000', 45, 2)
INSERT INTO [dbo].[zahrstravne] ([zeme], [datumod], [sazba], [mena]) VALUES (204, '2024-01-01 00:00:00.000', 40, 2)
GO
-- the imported files: GPS data (typ 1) and fuel-card files (typ 2, CCS), with the company, the rows
-- loaded and failed, and a card file's totals
CREATE TABLE [dbo].[importy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[stav] int NOT NULL DEFAULT 1,
	[typ] int NOT NULL,
	[soubor] nvarchar(255) NULL,
	[datum] datetime NULL,
	[firma] int NULL,
	[ok] int NULL,
	[chyb] int NULL,
	[pocet] nvarchar(8) NULL,
	[suma] nvarchar(14) NULL
)
GO
-- the purchases of an imported fuel-card file, with the car they belong to and, once saved, the
-- trip that took them into the log book
CREATE TABLE [dbo].[import_ccs] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[import] int NOT NULL,
	[firma] int NULL,
	[karta] nvarchar(22) NULL,
	[spz] nvarchar(31) NULL,
	[poznamka] nvarchar(31) NULL,
	[datum] datetime NULL,
	[zeme_kod] nvarchar(2) NULL,
	[zeme] nvarchar(20) NULL,
	[stanice] nvarchar(12) NULL,
	[misto] nvarchar(38) NULL,
	[zbozi_kod] nvarchar(4) NULL,
	[zbozi] nvarchar(35) NULL,
	[mnozstvi] float NULL,
	[mena] nvarchar(3) NULL,
	[dph] float NULL,
	[cena_j] money NULL,
	[cena] money NULL,
	[dph_castka] money NULL,
	[cena_kc] money NULL,
	[tacho] int NULL,
	[auto] int NULL,
	[ulozit] bit NOT NULL DEFAULT 1,
	[jizda] int NULL
)
GO
-- the points of imported GPS data (FLEETEWARE), as the device writes them
CREATE TABLE [dbo].[import_gps] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[import] int NOT NULL,
	[zaznam] nvarchar(20) NULL,
	[cas] nvarchar(30) NULL,
	[lat] nvarchar(20) NULL,
	[lon] nvarchar(20) NULL,
	[rychlost] nvarchar(20) NULL,
	[x] nvarchar(20) NULL,
	[y] nvarchar(20) NULL,
	[fix] nvarchar(20) NULL,
	[sat] nvarchar(20) NULL,
	[hdop] nvarchar(20) NULL,
	[inp] nvarchar(20) NULL,
	[col] nvarchar(20) NULL,
	[msg] nvarchar(200) NULL,
	[km] nvarchar(20) NULL,
	[golat] nvarchar(20) NULL,
	[golon] nvarchar(20) NULL
)
GO
-- the cells of a file of another GPS device while it is imported
CREATE TABLE [dbo].[import_csv] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[uid] nvarchar(40) NOT NULL,
	[radek] int NOT NULL,
	[sloupec] int NOT NULL,
	[hodnota] nvarchar(255) NULL
)
GO
-- road-tax returns of a company for a year: regular (R), corrective (O) and supplementary (D), in
-- the order made; the header of the form (section I) and its signatures
CREATE TABLE [dbo].[priznani] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[firma] int NOT NULL,
	[rok] int NOT NULL,
	[typ] nvarchar(1) NOT NULL DEFAULT 'R',
	[kod] nvarchar(2) NOT NULL DEFAULT 'A',
	[koddatum] datetime NULL,
	[fu] nvarchar(100) NULL,
	[up] nvarchar(100) NULL,
	[dic] nvarchar(20) NULL,
	[rc] nvarchar(20) NULL,
	[prijmeni] nvarchar(50) NULL,
	[rodne] nvarchar(50) NULL,
	[titul] nvarchar(20) NULL,
	[jmeno] nvarchar(50) NULL,
	[obchodni] nvarchar(100) NULL,
	[dodatek] nvarchar(50) NULL,
	[obec] nvarchar(100) NULL,
	[psc] nvarchar(10) NULL,
	[ulice] nvarchar(100) NULL,
	[stat] nvarchar(50) NULL,
	[telefon] nvarchar(30) NULL,
	[fax] nvarchar(30) NULL,
	[ucet] nvarchar(30) NULL,
	[smerovy] nvarchar(10) NULL,
	[prilohy] nvarchar(5) NULL,
	[datum] datetime NULL,
	[podavatel] nvarchar(100) NULL,
	[sestavil] nvarchar(100) NULL,
	[poradce] nvarchar(20) NULL,
	[datumzjisteni] datetime NULL
)
GO
-- the vehicles of the road tax: a row of a return (priznani) or of the advances of a company's
-- period (firma, rok, obdobi 1-4); annual rate (rocni) by the months used (m1-m12, counted per
-- period in num1-num5) or daily rate by the days in num1-num5; the tax computed by dan_vypocet
CREATE TABLE [dbo].[danradky] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[priznani] int NULL,
	[firma] int NULL,
	[rok] int NULL,
	[obdobi] int NULL,
	[auto] int NULL,
	[typ] nvarchar(1) NULL,
	[spz] nvarchar(20) NULL,
	[druh] int NOT NULL DEFAULT 1,
	[objem] int NULL,
	[napravy] int NULL,
	[hmotnost] int NULL,
	[registrace] datetime NULL,
	[pred1989] bit NOT NULL DEFAULT 0,
	[armada] bit NOT NULL DEFAULT 0,
	[limity] int NULL,
	[rocni] bit NOT NULL DEFAULT 1,
	[num1] int NOT NULL DEFAULT 0,
	[num2] int NOT NULL DEFAULT 0,
	[num3] int NOT NULL DEFAULT 0,
	[num4] int NOT NULL DEFAULT 0,
	[num5] int NOT NULL DEFAULT 0,
	[m1] bit NOT NULL DEFAULT 0,
	[m2] bit NOT NULL DEFAULT 0,
	[m3] bit NOT NULL DEFAULT 0,
	[m4] bit NOT NULL DEFAULT 0,
	[m5] bit NOT NULL DEFAULT 0,
	[m6] bit NOT NULL DEFAULT 0,
	[m7] bit NOT NULL DEFAULT 0,
	[m8] bit NOT NULL DEFAULT 0,
	[m9] bit NOT NULL DEFAULT 0,
	[m10] bit NOT NULL DEFAULT 0,
	[m11] bit NOT NULL DEFAULT 0,
	[m12] bit NOT NULL DEFAULT 0,
	[d270] nvarchar(5) NULL,
	[snizeni6] nvarchar(10) NULL,
	[sleva] nvarchar(5) NULL,
	[osvobozeni] nvarchar(1) NULL,
	[osvobozenipocet] nvarchar(5) NULL,
	[prominuti] nvarchar(20) NULL,
	[sazba] money NULL,
	[snizeni] int NULL,
	[sazbasniz] money NULL,
	[dan] money NULL,
	[osvobozeno] money NULL,
	[slevakc] money NULL,
	[dancelkem] money NULL
)
GO
-- the company's cars offered for a new return or for the advances (DanAuta), ticked or not
CREATE TABLE [dbo].[danauta] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[firma] int NOT NULL,
	[rok] int NOT NULL,
	[auto] int NOT NULL,
	[vybrano] bit NOT NULL DEFAULT 1
)
GO
-- the advances of road tax paid by a company in a year (DanZalohy)
CREATE TABLE [dbo].[danzalohy] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[firma] int NOT NULL,
	[rok] int NOT NULL,
	[datum] datetime NULL,
	[castka] money NULL
)
GO
-- the annual rates of road tax (zákon č. 16/1993 Sb., § 6) in the years rokod to rokdo: a car
-- (druh 1) by its engine volume in cm3, other vehicles by their axles and their weight in kg
-- (above od, up to do)
CREATE TABLE [dbo].[dan_sazby] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[rokod] int NOT NULL,
	[rokdo] int NOT NULL,
	[druh] int NULL,
	[napravy] int NULL,
	[od] int NOT NULL,
	[do] int NOT NULL,
	[sazba] money NOT NULL
)
GO
INSERT INTO [dbo].[dan_sazby] ([rokod], [rokdo], [druh], [napravy], [od], [do], [sazba]) VALUES (2008, 2021, 1, NULL, 0, 800, 1200)
INSERT INTO [dbo].[dan_sazby] ([rokod], [rokdo], [druh], [napravy], [od], [do], [sazba]) VALUES (2008, 2021, 1, NULL, 800, 1250, 1800)
INSERT INTO [dbo].[dan_sazby] ([rokod], [rokdo], [druh], [napravy], [od], [do], [sazba]) VALUES (2008, 2021, 1, NULL, 1250, 1500, 2400)
INSERT INTO [dbo].[dan_sazby] ([rokod], [rokdo], [druh], [napravy], [od], [do], [sazba]) VALUES (2008, 2021, 1, NULL, 1500, 2000, 3000)
INSERT INTO [dbo].[dan_sazby] ([rokod], [rokdo], [druh], [napravy], [od], [do], [sazba]) VALUES (2008, 2021, 1, NULL, 2000, 3000, 3600)
INSERT INTO [dbo].[dan_sazby] ([rokod], [rokdo], [druh], [napravy], [od], [do], [sazba]) VALUES (2008, 2021, 1, NULL, 3000, 1000000, 4200)
INSERT INTO [dbo].[dan_sazby] ([rokod], [rokdo], [druh], [napravy], [od], [do], [sazba]) VALUES (2008, 2021, NULL, 2, 0, 1000, 1800)
INSERT INTO [dbo].[dan_sazby] ([rokod], [rokdo], [druh], [napravy], [od], [do], [sazba]) VALUES (2008, 2021, NULL, 2, 1000, 2000, 2700)
INSERT INTO [dbo].[dan_sazby] ([rokod], [rokdo], [druh], [napravy], [od], [do], [sazba]) VALUES (2008, 2021, NULL, 2, 2000, 3500, 3900)
INSERT INTO [dbo].[dan_sazby] ([rokod], [rokdo], [druh], [napravy], [od], [do], [sazba]) VALUES (2008, 2021, NULL, 2, 3500, 5000, 5400)
INSERT INTO [dbo].[dan_sazby] ([rokod], [rokdo], [druh], [napravy], [od], [do], [sazba]) VALUES (2008, 2021, NULL, 2, 5000, 6500, 7200)
INSERT INTO [dbo].[dan_sazby] ([rokod], [rokdo], [druh], [napravy], [od], [do], [sazba]) VALUES (2008, 2021, NULL, 2, 6500, 8000, 9000)
GO
-- the road tax of a vehicle row: the annual rate of its kind (dan_sazby), from 2008 reduced by 48, 40
-- or 25 % in the first, second and third 36 months from the month of its first registration; for
-- each month used (annual rate: from 2008 the months ticked, counted per period into num1-num5;
-- before, the months given per period) or for the days used (daily rate: 1/365 of the annual one
-- a day); less the exemption for its months or days and the discount in %
CREATE PROCEDURE [dbo].[dan_vypocet] @id int
AS
declare @rok int, @druh int, @objem int, @napravy int, @hmotnost int, @reg datetime, @rocni int, @sazba money,
  @m int, @dan float, @red float, @prvni float, @pouzito int, @osvob float, @sleva float, @leden datetime, @dni int
select @rok = rok, @druh = druh, @objem = objem, @napravy = napravy, @hmotnost = hmotnost, @reg = registrace, @rocni = cast(rocni as int)
from danradky where id = @id
if @rocni = 1 and @rok >= 2008
  update danradky set num1 = cast(m1 as int) + cast(m2 as int) + cast(m3 as int), num2 = cast(m4 as int) + cast(m5 as int) + cast(m6 as int),
    num3 = cast(m7 as int) + cast(m8 as int) + cast(m9 as int), num4 = cast(m10 as int) + cast(m11 as int), num5 = cast(m12 as int)
  where id = @id
select @sazba = isnull((select top 1 s.sazba from dan_sazby s where @rok between s.rokod and s.rokdo
  and ((@druh = 1 and s.druh = 1 and @objem > s.od and @objem <= s.do)
    or (@druh <> 1 and s.druh is null and s.napravy = @napravy and @hmotnost > s.od and @hmotnost <= s.do))), 0)
set @leden = convert(datetime, cast(@rok * 10000 + 101 as nvarchar(8)))
set @dan = 0
set @prvni = null
set @m = 1
while @m <= 13
begin
  -- month 13 stands for the whole year of a daily rate, with the reduction of January
  set @red = case when @rok < 2008 or @reg is null then 0
    when datediff(month, @reg, dateadd(month, case when @m = 13 then 0 else @m - 1 end, @leden)) < 36 then 0.48
    when datediff(month, @reg, dateadd(month, case when @m = 13 then 0 else @m - 1 end, @leden)) < 72 then 0.40
    when datediff(month, @reg, dateadd(month, case when @m = 13 then 0 else @m - 1 end, @leden)) < 108 then 0.25 else 0 end
  select @pouzito = case when @m = 13 then 1 - @rocni when @rocni = 0 then 0 when @rok >= 2008 then case @m
    when 1 then cast(m1 as int)
    when 2 then cast(m2 as int)
    when 3 then cast(m3 as int)
    when 4 then cast(m4 as int)
    when 5 then cast(m5 as int)
    when 6 then cast(m6 as int)
    when 7 then cast(m7 as int)
    when 8 then cast(m8 as int)
    when 9 then cast(m9 as int)
    when 10 then cast(m10 as int)
    when 11 then cast(m11 as int)
    when 12 then cast(m12 as int) end
    else case when @m <= 3 then case when num1 >= @m then 1 else 0 end when @m <= 6 then case when num2 >= @m - 3 then 1 else 0 end
      when @m <= 9 then case when num3 >= @m - 6 then 1 else 0 end when @m <= 11 then case when num4 >= @m - 9 then 1 else 0 end
      else case when num5 >= 1 then 1 else 0 end end end,
    @dni = num1 + num2 + num3 + num4 + num5
  from danradky where id = @id
  if @pouzito = 1
  begin
    set @dan = @dan + @sazba * (1 - @red) * case when @m = 13 then @dni / 365.0 else 1 / 12.0 end
    if @prvni is null set @prvni = @red
  end
  set @m = @m + 1
end
set @prvni = isnull(@prvni, 0)
select @osvob = case when osvobozeni is null or osvobozeni = '' then 0
    else @sazba * (1 - @prvni) * cast(isnull(nullif(osvobozenipocet, ''), '0') as int) / case when @rocni = 1 then 12.0 else 365.0 end end,
  @sleva = cast(isnull(nullif(sleva, ''), '0') as float)
from danradky where id = @id
if @osvob > @dan set @osvob = @dan
set @sleva = round((round(@dan, 2) - round(@osvob, 2)) * @sleva / 100, 2)
update danradky set sazba = @sazba, snizeni = round(@prvni * 100, 0), sazbasniz = round(@sazba * (1 - @prvni), 2), dan = round(@dan, 2),
  osvobozeno = round(@osvob, 2), slevakc = @sleva, dancelkem = round(@dan, 2) - round(@osvob, 2) - @sleva
where id = @id
GO
-- the rows of the cars ticked in danauta for a return, or for an advance period (only its months),
-- each with its months in service in the year, computed
CREATE PROCEDURE [dbo].[dan_autaradky] @priznani int, @firma int, @rok int, @obdobi int
AS
declare @id int, @prvni datetime
set @id = isnull((select max(id) from danradky), 0)
insert into danradky (priznani, firma, rok, obdobi, auto, spz, druh, objem, napravy, hmotnost, registrace, pred1989, limity,
  m1, m2, m3, m4, m5, m6, m7, m8, m9, m10, m11, m12)
select @priznani, @firma, @rok, @obdobi, a.id, a.spz, isnull(a.druh, 1), a.objem, a.napravy, a.hmotnost, a.registrace, a.pred1989, a.limity,
  case when isnull(@obdobi, 1) = 1 then 1 else 0 end, case when isnull(@obdobi, 1) = 1 then 1 else 0 end, case when isnull(@obdobi, 1) = 1 then 1 else 0 end,
  case when isnull(@obdobi, 2) = 2 then 1 else 0 end, case when isnull(@obdobi, 2) = 2 then 1 else 0 end, case when isnull(@obdobi, 2) = 2 then 1 else 0 end,
  case when isnull(@obdobi, 3) = 3 then 1 else 0 end, case when isnull(@obdobi, 3) = 3 then 1 else 0 end, case when isnull(@obdobi, 3) = 3 then 1 else 0 end,
  case when isnull(@obdobi, 4) = 4 then 1 else 0 end, case when isnull(@obdobi, 4) = 4 then 1 else 0 end, case when isnull(@obdobi, 5) = 5 then 1 else 0 end
from danauta d join auta a on a.id = d.auto where d.firma = @firma and d.rok = @rok and d.vybrano = 1 order by a.spz, a.id
set @prvni = convert(datetime, cast(@rok * 10000 + 101 as nvarchar(8)))
update danradky set m1 = 0 where id > @id and exists (select * from auta a where a.id = danradky.auto and (a.datumod >= dateadd(month, 1, @prvni) or a.datumdo < dateadd(month, 0, @prvni)))
update danradky set m2 = 0 where id > @id and exists (select * from auta a where a.id = danradky.auto and (a.datumod >= dateadd(month, 2, @prvni) or a.datumdo < dateadd(month, 1, @prvni)))
update danradky set m3 = 0 where id > @id and exists (select * from auta a where a.id = danradky.auto and (a.datumod >= dateadd(month, 3, @prvni) or a.datumdo < dateadd(month, 2, @prvni)))
update danradky set m4 = 0 where id > @id and exists (select * from auta a where a.id = danradky.auto and (a.datumod >= dateadd(month, 4, @prvni) or a.datumdo < dateadd(month, 3, @prvni)))
update danradky set m5 = 0 where id > @id and exists (select * from auta a where a.id = danradky.auto and (a.datumod >= dateadd(month, 5, @prvni) or a.datumdo < dateadd(month, 4, @prvni)))
update danradky set m6 = 0 where id > @id and exists (select * from auta a where a.id = danradky.auto and (a.datumod >= dateadd(month, 6, @prvni) or a.datumdo < dateadd(month, 5, @prvni)))
update danradky set m7 = 0 where id > @id and exists (select * from auta a where a.id = danradky.auto and (a.datumod >= dateadd(month, 7, @prvni) or a.datumdo < dateadd(month, 6, @prvni)))
update danradky set m8 = 0 where id > @id and exists (select * from auta a where a.id = danradky.auto and (a.datumod >= dateadd(month, 8, @prvni) or a.datumdo < dateadd(month, 7, @prvni)))
update danradky set m9 = 0 where id > @id and exists (select * from auta a where a.id = danradky.auto and (a.datumod >= dateadd(month, 9, @prvni) or a.datumdo < dateadd(month, 8, @prvni)))
update danradky set m10 = 0 where id > @id and exists (select * from auta a where a.id = danradky.auto and (a.datumod >= dateadd(month, 10, @prvni) or a.datumdo < dateadd(month, 9, @prvni)))
update danradky set m11 = 0 where id > @id and exists (select * from auta a where a.id = danradky.auto and (a.datumod >= dateadd(month, 11, @prvni) or a.datumdo < dateadd(month, 10, @prvni)))
update danradky set m12 = 0 where id > @id and exists (select * from auta a where a.id = danradky.auto and (a.datumod >= dateadd(month, 12, @prvni) or a.datumdo < dateadd(month, 11, @prvni)))
while 1 = 1
begin
  set @id = (select min(id) from danradky where id > @id)
  if @id is null break
  exec dan_vypocet @id = @id
end
GO
CREATE TABLE [dbo].[settings] (
	[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	[sql_build] int NOT NULL
)
GO
INSERT INTO [dbo].[settings] ([sql_build]) VALUES (1)
GO
