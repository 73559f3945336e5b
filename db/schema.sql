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

-- cls1, first-level sections (DAL_cls1)
CREATE PROCEDURE cls1_insert(IN cls_name VARCHAR(50), IN sort INT)
BEGIN
  INSERT INTO cls1 (cls_name, sort) VALUES (cls_name, sort);
END //
CREATE PROCEDURE cls1_edit(IN id INT, IN cls_name VARCHAR(50), IN sort INT)
BEGIN
  UPDATE cls1 SET cls1.cls_name = cls_name, cls1.sort = sort WHERE cls1.id = id;
END //
CREATE PROCEDURE cls1_delete(IN id INT)
BEGIN
  DELETE FROM cls1 WHERE cls1.id = id;
END //
CREATE PROCEDURE cls1_dataset()
BEGIN
  SELECT id, cls_name, sort FROM cls1 ORDER BY sort, id;
END //
CREATE PROCEDURE cls1_get(IN id INT)
BEGIN
  SELECT * FROM cls1 WHERE cls1.id = id;
END //
CREATE PROCEDURE cls1_delcheck(IN id INT)
BEGIN
  SELECT cls2.id FROM cls2 WHERE cls2.cls1_code = id
  UNION ALL
  SELECT `view`.id FROM `view` WHERE `view`.cls1_code = id;
END //

-- cls2, second-level sections (DAL_cls2)
CREATE PROCEDURE cls2_insert(IN cls_name VARCHAR(50), IN sort INT, IN cls1_code INT)
BEGIN
  INSERT INTO cls2 (cls_name, sort, cls1_code) VALUES (cls_name, sort, cls1_code);
END //
CREATE PROCEDURE cls2_edit(IN id INT, IN cls_name VARCHAR(50), IN sort INT, IN cls1_code INT)
BEGIN
  UPDATE cls2 SET cls2.cls_name = cls_name, cls2.sort = sort, cls2.cls1_code = cls1_code WHERE cls2.id = id;
END //
CREATE PROCEDURE cls2_delete(IN id INT)
BEGIN
  DELETE FROM cls2 WHERE cls2.id = id;
END //
CREATE PROCEDURE cls2_dataset()
BEGIN
  SELECT id, cls_name, sort, cls1_code FROM cls2 ORDER BY cls1_code, sort, id;
END //
CREATE PROCEDURE cls2_get(IN id INT)
BEGIN
  SELECT * FROM cls2 WHERE cls2.id = id;
END //
CREATE PROCEDURE cls2_get2(IN id INT, IN cls1_code INT)
BEGIN
  SELECT * FROM cls2 WHERE cls2.id = id AND cls2.cls1_code = cls1_code;
END //
CREATE PROCEDURE cls2_list(IN cls1_code INT)
BEGIN
  SELECT * FROM cls2 WHERE cls2.cls1_code = cls1_code ORDER BY cls2.sort, cls2.id;
END //
CREATE PROCEDURE cls2_get3(IN cls1_code INT)
BEGIN
  CALL cls2_list(cls1_code);
END //
CREATE PROCEDURE class1(IN cls1_code INT)
BEGIN
  CALL cls2_list(cls1_code);
END //

-- view, articles (DAL_view)
CREATE PROCEDURE view_insert(IN name VARCHAR(200), IN author VARCHAR(50), IN related VARCHAR(255),
  IN source VARCHAR(100), IN time DATETIME, IN typer INT, IN content LONGTEXT, IN cls1_code INT,
  IN cls2_code INT, IN her VARCHAR(255))
BEGIN
  INSERT INTO `view` (name, author, related, source, time, typer, content, checker, cls1_code, cls2_code, her)
  VALUES (name, author, related, source, time, typer, content, 0, cls1_code, cls2_code, her);
END //
CREATE PROCEDURE view_edit(IN name VARCHAR(200), IN author VARCHAR(50), IN related VARCHAR(255),
  IN source VARCHAR(100), IN content LONGTEXT, IN typer INT, IN cls1_code INT, IN cls2_code INT,
  IN id INT, IN her VARCHAR(255))
BEGIN
  UPDATE `view` SET `view`.name = name, `view`.author = author, `view`.related = related,
    `view`.source = source, `view`.content = content, `view`.typer = typer,
    `view`.cls1_code = cls1_code, `view`.cls2_code = cls2_code, `view`.her = her
  WHERE `view`.id = id;
END //
CREATE PROCEDURE view_delete(IN id INT)
BEGIN
  DELETE FROM `view` WHERE `view`.id = id;
END //
CREATE PROCEDURE view_checkname(IN name VARCHAR(200))
BEGIN
  SELECT * FROM `view` WHERE `view`.name = name;
END //
CREATE PROCEDURE view_getname(IN name VARCHAR(200))
BEGIN
  SELECT `view`.id FROM `view` WHERE `view`.name = name ORDER BY `view`.id;
END //
CREATE PROCEDURE view_get(IN id INT)
BEGIN
  SELECT * FROM `view` WHERE `view`.id = id;
END //
CREATE PROCEDURE view_list()
BEGIN
  SELECT * FROM `view` ORDER BY id DESC;
END //
CREATE PROCEDURE view_pager()
BEGIN
  CALL view_list();
END //
CREATE PROCEDURE view_count()
BEGIN
  DECLARE n INT;
  SELECT COUNT(*) INTO n FROM `view`;
  SELECT n;
END //
CREATE PROCEDURE view_getlist1(IN code INT)
BEGIN
  SELECT `view`.id, `view`.name, `view`.time FROM `view` WHERE `view`.cls2_code = code
  ORDER BY `view`.id DESC LIMIT 10;
END //
CREATE PROCEDURE view_tags1()
BEGIN
  SELECT id, name, time FROM `view` ORDER BY id DESC LIMIT 10;
END //
CREATE PROCEDURE view_tags3(IN typer INT)
BEGIN
  SELECT `view`.id, `view`.name, `view`.time FROM `view` WHERE `view`.typer = typer ORDER BY `view`.id DESC;
END //
CREATE PROCEDURE view_like(IN name VARCHAR(200))
BEGIN
  SELECT `view`.id, `view`.name, `view`.time FROM `view` WHERE `view`.name LIKE CONCAT('%', name, '%')
  ORDER BY `view`.id DESC;
END //
CREATE PROCEDURE view_min(IN id INT, IN cls1_code INT, IN cls2_code INT)
BEGIN
  SELECT `view`.id, `view`.name FROM `view`
  WHERE `view`.id < id AND `view`.cls1_code = cls1_code AND `view`.cls2_code = cls2_code
  ORDER BY `view`.id DESC LIMIT 1;
END //
CREATE PROCEDURE view_max(IN id INT, IN cls1_code INT, IN cls2_code INT)
BEGIN
  SELECT `view`.id, `view`.name FROM `view`
  WHERE `view`.id > id AND `view`.cls1_code = cls1_code AND `view`.cls2_code = cls2_code
  ORDER BY `view`.id LIMIT 1;
END //
CREATE PROCEDURE class2(IN cls2_code INT)
BEGIN
  SELECT `view`.id, `view`.name, `view`.time FROM `view` WHERE `view`.cls2_code = cls2_code
  ORDER BY `view`.id DESC;
END //
CREATE PROCEDURE view_count2(IN cls1_code INT)
BEGIN
  DECLARE n INT;
  SELECT COUNT(*) INTO n FROM `view` WHERE `view`.cls1_code = cls1_code;
  SELECT n;
END //
CREATE PROCEDURE view_count3(IN cls2_code INT)
BEGIN
  DECLARE n INT;
  SELECT COUNT(*) INTO n FROM `view` WHERE `view`.cls2_code = cls2_code;
  SELECT n;
END //
CREATE PROCEDURE view_list2(IN cls2_code INT)
BEGIN
  SELECT * FROM `view` WHERE `view`.cls2_code = cls2_code ORDER BY `view`.id DESC;
END //
CREATE PROCEDURE view_checker(IN id INT)
BEGIN
  UPDATE `view` SET `view`.checker = `view`.checker + 1 WHERE `view`.id = id;
END //
CREATE PROCEDURE view_hot(IN cls1_code INT)
BEGIN
  SELECT * FROM `view` WHERE `view`.cls1_code = cls1_code
  ORDER BY `view`.checker DESC, `view`.id DESC LIMIT 10;
END //
CREATE PROCEDURE view_hitlist()
BEGIN
  SELECT id, name FROM `view` ORDER BY checker DESC, id DESC;
END //
CREATE PROCEDURE view_hitlist2(IN cls1_code INT)
BEGIN
  SELECT `view`.id, `view`.name FROM `view` WHERE `view`.cls1_code = cls1_code
  ORDER BY `view`.checker DESC, `view`.id DESC;
END //
CREATE PROCEDURE view_search(IN name VARCHAR(200))
BEGIN
  SELECT * FROM `view` WHERE `view`.name LIKE CONCAT('%', name, '%') OR `view`.content LIKE CONCAT('%', name, '%')
  ORDER BY `view`.id DESC;
END //
CREATE PROCEDURE view_searchCount(IN name VARCHAR(200))
BEGIN
  DECLARE n INT;
  SELECT COUNT(*) INTO n FROM `view`
  WHERE `view`.name LIKE CONCAT('%', name, '%') OR `view`.content LIKE CONCAT('%', name, '%');
  SELECT n;
END //
CREATE PROCEDURE view_rss(IN cls1_code INT)
BEGIN
  SELECT `view`.id, `view`.name, `view`.her, `view`.author, `view`.cls1_code, `view`.cls2_code,
    `view`.time, `view`.source
  FROM `view` WHERE `view`.cls1_code = cls1_code ORDER BY `view`.id DESC LIMIT 20;
END //
CREATE PROCEDURE view_shtmlDate(IN time DATETIME)
BEGIN
  SELECT `view`.id FROM `view` WHERE DATE(`view`.time) = DATE(time) ORDER BY `view`.id;
END //

-- news, guestbook messages (DAL_news)
CREATE PROCEDURE news_insert(IN name VARCHAR(200), IN content TEXT, IN source VARCHAR(100),
  IN time DATETIME, IN type INT, IN related VARCHAR(255))
BEGIN
  INSERT INTO news (name, content, source, time, type, related) VALUES (name, content, source, time, type, related);
END //
CREATE PROCEDURE news_update(IN name VARCHAR(200), IN content TEXT, IN source VARCHAR(100),
  IN type INT, IN id INT, IN related VARCHAR(255))
BEGIN
  UPDATE news SET news.name = name, news.content = content, news.source = source, news.type = type,
    news.related = related
  WHERE news.id = id;
END //
CREATE PROCEDURE news_delete(IN id INT)
BEGIN
  DELETE FROM news WHERE news.id = id;
END //
CREATE PROCEDURE news_list()
BEGIN
  SELECT * FROM news ORDER BY id DESC;
END //
CREATE PROCEDURE news_count()
BEGIN
  DECLARE n INT;
  SELECT COUNT(*) INTO n FROM news;
  SELECT n;
END //
CREATE PROCEDURE news_get(IN id INT)
BEGIN
  SELECT * FROM news WHERE news.id = id;
END //
CREATE PROCEDURE news_get2(IN name VARCHAR(200))
BEGIN
  SELECT news.id, news.name FROM news WHERE news.name = name;
END //
CREATE PROCEDURE news_getlist1(IN type INT)
BEGIN
  SELECT * FROM news WHERE news.type = type ORDER BY news.id DESC;
END //
CREATE PROCEDURE news_getlist2()
BEGIN
  SELECT * FROM news ORDER BY id DESC LIMIT 10;
END //
CREATE PROCEDURE news_like(IN name VARCHAR(200))
BEGIN
  SELECT * FROM news WHERE news.name LIKE CONCAT('%', name, '%') ORDER BY news.id DESC;
END //

-- viewGuest, comments on articles and on guestbook messages (DAL_viewGuest)
CREATE PROCEDURE viewGuest_insert(IN guestName VARCHAR(50), IN guestContent TEXT, IN time DATETIME, IN view_code INT)
BEGIN
  INSERT INTO viewGuest (guestName, guestContent, time, view_code) VALUES (guestName, guestContent, time, view_code);
END //
CREATE PROCEDURE viewGuest_list(IN view_code INT)
BEGIN
  SELECT viewGuest.id, viewGuest.guestName, viewGuest.guestContent, viewGuest.time FROM viewGuest
  WHERE viewGuest.view_code = view_code ORDER BY viewGuest.id;
END //
CREATE PROCEDURE newsGuest_insert(IN guestName VARCHAR(50), IN guestContent TEXT, IN time DATETIME, IN news_code INT)
BEGIN
  INSERT INTO viewGuest (guestName, guestContent, time, news_code) VALUES (guestName, guestContent, time, news_code);
END //
CREATE PROCEDURE newsGuest_list(IN news_code INT)
BEGIN
  SELECT viewGuest.id, viewGuest.guestName, viewGuest.guestContent, viewGuest.time FROM viewGuest
  WHERE viewGuest.news_code = news_code ORDER BY viewGuest.id;
END //

-- link, friend links (DAL_link)
CREATE PROCEDURE link_insert(IN linkname VARCHAR(100), IN linkurl VARCHAR(255), IN linkimg VARCHAR(255),
  IN type INT, IN pass INT, IN time DATETIME)
BEGIN
  INSERT INTO link (linkname, linkurl, linkimg, type, pass, time) VALUES (linkname, linkurl, linkimg, type, pass, time);
END //
CREATE PROCEDURE link_edit(IN linkname VARCHAR(100), IN linkurl VARCHAR(255), IN linkimg VARCHAR(255),
  IN type INT, IN id INT)
BEGIN
  UPDATE link SET link.linkname = linkname, link.linkurl = linkurl, link.linkimg = linkimg, link.type = type
  WHERE link.id = id;
END //
CREATE PROCEDURE link_delete(IN id INT)
BEGIN
  DELETE FROM link WHERE link.id = id;
END //
CREATE PROCEDURE link_list(IN pass INT)
BEGIN
  SELECT * FROM link WHERE link.pass = pass ORDER BY link.id DESC;
END //
CREATE PROCEDURE link_list2(IN pass INT, IN type INT)
BEGIN
  SELECT * FROM link WHERE link.pass = pass AND link.type = type ORDER BY link.id DESC;
END //
CREATE PROCEDURE link_get(IN id INT)
BEGIN
  SELECT link.linkname, link.linkurl, link.linkimg, link.type FROM link WHERE link.id = id;
END //
CREATE PROCEDURE link_check(IN id INT)
BEGIN
  UPDATE link SET link.pass = 1 WHERE link.id = id;
END //

DELIMITER ;
