-- Stand-in for the WelsaRix fax server's database (SQL Server), in PostgreSQL: the tables, the
-- function and the seed rows that the address book and cover page screens read, with what T-SQL
-- brings that PostgreSQL lacks (text concatenation with '+', LIKE without regard to case).
DROP SCHEMA IF EXISTS dbo CASCADE;
CREATE SCHEMA dbo;
CREATE EXTENSION IF NOT EXISTS citext;
DROP OPERATOR IF EXISTS public.+ (text, text);
CREATE OPERATOR public.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);

CREATE TABLE dbo.fxtb_Users (
    xUserID bigint PRIMARY KEY,
    xDomainID int NOT NULL,
    xUserName citext NOT NULL
);

CREATE TABLE dbo.fxtb_Contacts (
    xContactID int PRIMARY KEY,
    xDomainID int NOT NULL,
    xUserID bigint NOT NULL,
    xVisibilityID int NOT NULL,      -- 1 private to its owner, 2 and 3 shared in the domain
    xIsSelfContact int NOT NULL DEFAULT 0,
    xDisplayName citext,
    xCompName citext
);

CREATE TABLE dbo.fxtb_Contact_Addresses (
    xAddressID int PRIMARY KEY,
    xContactID int NOT NULL REFERENCES dbo.fxtb_Contacts,
    xAddressTypeID int NOT NULL,     -- 2 fax number, 9 raw fax number, others not fax
    xDisplayAddress citext
);

CREATE TABLE dbo.fxtb_CoverPages (
    xCoverPageID int PRIMARY KEY,
    xDomainID int NOT NULL,
    xCoverPageName citext NOT NULL
);

CREATE FUNCTION dbo.fxfn_DomainID_get(uid bigint) RETURNS int
    LANGUAGE sql STABLE AS 'SELECT xDomainID FROM dbo.fxtb_Users WHERE xUserID = uid';

INSERT INTO dbo.fxtb_Users VALUES (2, 1, 'jdoe'), (3, 1, 'asmith'), (4, 2, 'other');

INSERT INTO dbo.fxtb_Contacts VALUES
    (1, 1, 3, 2, 0, 'Alice Adams', 'Acme'),
    (2, 1, 3, 3, 0, 'Bob Brown', 'Brown Ltd'),
    (3, 1, 2, 1, 0, 'Carol Clark', 'Clark & Co'),
    (4, 1, 3, 1, 0, 'Dan Dole', 'Dole Inc'),
    (5, 1, 2, 2, 1, 'John Doe', 'Doe Fax'),
    (6, 1, 3, 2, 0, 'Eve Evans', 'Evans GmbH'),
    (7, 1, 3, 2, 0, 'Frank Foster', 'Foster AG'),
    (8, 1, 2, 3, 0, 'Grace Green', 'Green plc'),
    (9, 1, 3, 2, 0, 'Henry Hill', 'Hill Corp'),
    (10, 1, 3, 2, 0, 'Ivy Irwin', 'Irwin SA'),
    (11, 1, 3, 3, 0, 'Jack Jones', 'Jones BV'),
    (12, 2, 4, 2, 0, 'Zed Zimmer', 'Zimmer KG');

INSERT INTO dbo.fxtb_Contact_Addresses VALUES
    (101, 1, 2, '+1 555 0101'),
    (102, 2, 9, '5550102'),
    (103, 3, 2, '+1 555 0103'),
    (104, 4, 2, '+1 555 0104'),
    (105, 5, 2, '+1 555 0105'),
    (106, 6, 5, 'eve@evans.example'),
    (107, 7, 2, '+1 555 0107'),
    (108, 8, 2, '+1 555 0108'),
    (109, 9, 9, '5550109'),
    (110, 10, 2, '+1 555 0110'),
    (111, 11, 2, '+1 555 0111'),
    (112, 12, 2, '+1 555 0112');

INSERT INTO dbo.fxtb_CoverPages VALUES (1, 1, 'Standard'), (2, 1, 'Urgent'), (3, 2, 'Other Domain');
