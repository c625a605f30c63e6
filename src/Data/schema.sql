-- BarTenderPrint database: label settings per machine type, and the scanned barcodes.
CREATE TABLE IF NOT EXISTS Machine (
    ID INTEGER PRIMARY KEY,
    ProductType TEXT,
    ProductName TEXT,
    PrintType INTEGER,
    ShopID TEXT,
    HasA INTEGER,
    HasDate INTEGER,
    MPTemplate TEXT,
    TMTemplate TEXT,
    Prefix TEXT,
    Suffix TEXT,
    CodeType TEXT
);

CREATE TABLE IF NOT EXISTS Product (
    BarCode TEXT PRIMARY KEY,
    MachineID INTEGER,
    MBarCode TEXT
);
