-- The scrips that the lookup finds by segment and token.
CREATE TABLE IF NOT EXISTS scrip (
    marketsegmentid int NOT NULL,
    tokenno int NOT NULL,
    exchangename text NOT NULL DEFAULT '',
    instrumentname text NOT NULL DEFAULT '',
    symbol text NOT NULL DEFAULT '',
    series text NOT NULL DEFAULT '',
    expirydate text NOT NULL DEFAULT '',
    strikeprice numeric NOT NULL DEFAULT 0,
    optiontype text NOT NULL DEFAULT ''
);

-- A security's details, kept under the mapped segment id that the page asks for.
-- Prices and percentages are kept in hundredths; dates as seconds since 1 January 1980, 0 for none.
CREATE TABLE IF NOT EXISTS securityinfo (
    marketsegmentid int NOT NULL,
    tokenno int NOT NULL,
    ssecuritydesc text NOT NULL DEFAULT '',
    ninstrumenttype text NOT NULL DEFAULT '',
    sisincode text NOT NULL DEFAULT '',
    nregularlot int NOT NULL DEFAULT 0,
    npricetick numeric NOT NULL DEFAULT 0,
    nissuedcapital numeric NOT NULL DEFAULT 0,
    nfacevalue numeric NOT NULL DEFAULT 0,
    nfreezepercent numeric NOT NULL DEFAULT 0,
    nmarginmultiplier numeric,
    nintrinsicvalue numeric NOT NULL DEFAULT 0,
    nbookclosurestartdate bigint NOT NULL DEFAULT 0,
    nbookclosureenddate bigint NOT NULL DEFAULT 0,
    nexdate bigint NOT NULL DEFAULT 0,
    nnormal_securitystatus text NOT NULL DEFAULT '',
    spos int NOT NULL DEFAULT 0,
    spostype int NOT NULL DEFAULT 0,
    sremarks text NOT NULL DEFAULT '',
    npricequotfactor int NOT NULL DEFAULT 0,
    couponfrequency text NOT NULL DEFAULT '',
    couponrate numeric NOT NULL DEFAULT 0,
    daysinyear text NOT NULL DEFAULT '',
    daysinmonth text NOT NULL DEFAULT '',
    mathcingtype text NOT NULL DEFAULT '',
    valuemethod text NOT NULL DEFAULT '',
    lastinterestpaymentdate text NOT NULL DEFAULT '',
    nextinterestpaymentdate text NOT NULL DEFAULT '',
    maturitydate text NOT NULL DEFAULT '',
    status text NOT NULL DEFAULT '',
    settlementtype text NOT NULL DEFAULT '',
    creditrating text NOT NULL DEFAULT '',
    instrumentcode text NOT NULL DEFAULT ''
);

-- The special pre-open status of MCX-SX equities, in the transaction database.
CREATE TABLE IF NOT EXISTS mcxsx_spos (
    marketsegmentid int NOT NULL,
    tokenno int NOT NULL,
    status int NOT NULL
);
