-- 传秤小助手 local database; applied by DbUtil when scale.db is missing.
CREATE TABLE RECV_MQ (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    MQJSON TEXT,
    create_time TEXT DEFAULT (datetime('now', 'localtime'))
);
CREATE TABLE SCALE_INFO (
    ID TEXT PRIMARY KEY,
    scale_name TEXT,
    goodsNum TEXT,
    status TEXT,
    create_time TEXT DEFAULT (datetime('now', 'localtime'))
);
CREATE TABLE SCALE_DETAIL (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    scaleinfo_id TEXT,
    plu TEXT,
    goods_name TEXT,
    pluCode TEXT,
    netPrice TEXT,
    shelfLift TEXT
);
CREATE TABLE SCALES (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    idCode TEXT,
    scaleIp TEXT,
    scalePort TEXT,
    remarks TEXT,
    scaleName TEXT,
    scaleNo TEXT,
    scaleType TEXT,
    scaleNickName TEXT
);
