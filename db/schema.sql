-- The project's schema for MariaDB: the tables and the stored procedures that the DAL calls
-- (see shared/PROCEDURES.md). Parameters carry the DAL's names without '@'; inside a procedure a
-- bare name means the parameter, so columns are qualified with their table.
-- Loaded anew by stubs/start.sh.

CREATE TABLE admin (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(50) NOT NULL,
  password VARCHAR(50) NOT NULL,
  comp INT NOT NULL DEFAULT 0,
  compname VARCHAR(50),
  time DATETIME,
  ip VARCHAR(50)
);

CREATE TABLE cls1 (
  id INT AUTO_INCREMENT PRIMARY KEY,
  cls_name VARCHAR(50) NOT NULL,
  sort INT NOT NULL DEFAULT 0
);

CREATE TABLE cls2 (
  id INT AUTO_INCREMENT PRIMARY KEY,
  cls_name VARCHAR(50) NOT NULL,
  sort INT NOT NULL DEFAULT 0,
  cls1_code INT NOT NULL
);

CREATE TABLE link (
  id INT AUTO_INCREMENT PRIMARY KEY,
  linkname VARCHAR(100) NOT NULL,
  linkurl VARCHAR(255),
  linkimg VARCHAR(255),
  type INT NOT NULL DEFAULT 0,
  pass INT NOT NULL DEFAULT 0,
  time DATETIME
);

CREATE TABLE log (
  id INT AUTO_INCREMENT PRIMARY KEY,
  logName VARCHAR(50),
  logTime DATETIME,
  logIP VARCHAR(50)
);

CREATE TABLE news (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(200) NOT NULL,
  content TEXT,
  source VARCHAR(100),
  time DATETIME,
  type INT NOT NULL DEFAULT 0,
  related VARCHAR(255)
);

CREATE TABLE `view` (
  id INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(200) NOT NULL,
  author VARCHAR(50),
  related VARCHAR(255),
  source VARCHAR(100),
  time DATETIME,
  content LONGTEXT,
  typer INT NOT NULL DEFAULT 0,
  checker INT NOT NULL DEFAULT 0,
  cls1_code INT NOT NULL DEFAULT 0,
  cls2_code INT NOT NULL DEFAULT 0,
  her VARCHAR(255)
);

CREATE TABLE viewGuest (
  id INT AUTO_INCREMENT PRIMARY KEY,
  guestName VARCHAR(50),
  guestContent TEXT,
  time DATETIME,
  view_code INT,
  news_code INT
);

DELIMITER //

-- admin (DAL_admin)
CREATE PROCEDURE admin_insert(IN name VARCHAR(50), IN password VARCHAR(50), IN comp INT, IN compname VARCHAR(50))
BEGIN
  INSERT INTO admin (name, password, comp, compname) VALUES (name, password, comp, compname);
END //
CREATE PROCEDURE admin_check(IN name VARCHAR(50))
BEGIN
  SELECT * FROM admin WHERE admin.name = name;
END //
CREATE PROCEDURE admin_login(IN name VARCHAR(50), IN password VARCHAR(50))
BEGIN
  SELECT * FROM admin WHERE admin.name = name AND admin.password = password;
END //
CREATE PROCEDURE admin_list()
BEGIN
  SELECT id, name, time, ip, comp, compname FROM admin ORDER BY id;
END //
CREATE PROCEDURE admin_delete(IN id INT)
BEGIN
  DELETE FROM admin WHERE admin.id = id;
END //
CREATE PROCEDURE admin_getTimeOrIP(IN name VARCHAR(50), IN time DATETIME, IN ip VARCHAR(50))
BEGIN
  UPDATE admin SET admin.time = time, admin.ip = ip WHERE admin.name = name;
END //
CREATE PROCEDURE admin_editpassword(IN name VARCHAR(50), IN password VARCHAR(50))
BEGIN
  UPDATE admin SET admin.password = password WHERE admin.name = name;
END //
CREATE PROCEDURE admin_get(IN id INT)
BEGIN
  SELECT admin.name FROM admin WHERE admin.id = id;
END //
CREATE PROCEDURE admin_getcomp(IN name VARCHAR(50))
BEGIN
  SELECT admin.comp FROM admin WHERE admin.name = name;
END //

-- log, the login log (DAL_log)
CREATE PROCEDURE log_insert(IN logName VARCHAR(50), IN logTime DATETIME, IN logIP VARCHAR(50))
BEGIN
  INSERT INTO log (logName, logTime, logIP) VALUES (logName, logTime, logIP);
END //
CREATE PROCEDURE log_list()
BEGIN
  SELECT * FROM log ORDER BY id DESC;
END //
CREATE PROCEDURE log_count()
BEGIN
  DECLARE n INT;
  SELECT COUNT(*) INTO n FROM log;
  SELECT n;
END //
CREATE PROCEDURE log_delete()
BEGIN
  DELETE FROM log;
END //

DELIMITER ;
