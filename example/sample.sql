-- Sample rows for the example: one machine type per PrintType, templates under example/templates.
INSERT INTO Machine (ID, ProductType, ProductName, PrintType, ShopID, HasA, HasDate, MPTemplate, TMTemplate, Prefix, Suffix, CodeType) VALUES
    (1, 'A3.2', 'A3.2 条码机种', 0, '1', 1, 1, 'example/templates/nameplate.txt', 'example/templates/barcode.txt', 'K', '', '115'),
    (2, 'A3.2', 'A3.2 纸箱机种', 1, '2', 0, 1, 'example/templates/nameplate.txt', 'example/templates/carton.txt', '', '', ''),
    (3, 'A3.2', 'A3.2 二维码机种', 2, '3', 0, 0, 'example/templates/nameplate.txt', 'example/templates/qrcode103.txt', 'K', '', '103');

INSERT INTO Product (BarCode, MachineID, MBarCode) VALUES
    ('P0001', 1, 'X2411150012'),
    ('P0002', 2, 'X2403050007'),
    ('P0003', 3, 'X2411150013');
