-- 005 UnionService schema for MariaDB (lower_case_table_names=1): the mail boxes, the forum (bbs) and the surveys.
-- The stored procedures that 005 fills DataSets from are PROCEDUREs; those it runs with ExecuteNonQuery and reads
-- @RETURN_VALUE from are FUNCTIONs (see stubs/SqlClient). Routine parameters carry a "p" prefix so they never
-- shadow a column of the same name.

-- Users: mail sender/receiver names (name) and forum nicks (nick).
CREATE TABLE comaddresslist (
	userid INT PRIMARY KEY,
	name VARCHAR(50) NOT NULL,
	nick VARCHAR(50) NOT NULL DEFAULT '',
	email VARCHAR(100) NOT NULL DEFAULT ''
);

-- Mail. Id lists look like "3,5,"; FilePath lists like "a.doc；b.txt；"; Marked 1 = in the trash; NewOrOld 1 = read.
CREATE TABLE ReceivedBox (
	ReceivedId INT AUTO_INCREMENT PRIMARY KEY,
	SenderId INT NOT NULL,
	ReceiverId INT NOT NULL,
	SendToId VARCHAR(2000) NOT NULL DEFAULT '',
	CopyToId VARCHAR(2000) NOT NULL DEFAULT '',
	Subject VARCHAR(200) NOT NULL DEFAULT '',
	Content TEXT,
	FilePath VARCHAR(2000) NOT NULL DEFAULT '',
	Priority SMALLINT NOT NULL DEFAULT 0,
	SendTime DATETIME,
	Marked INT NOT NULL DEFAULT 0,
	NewOrOld INT NOT NULL DEFAULT 0,
	KEY (ReceiverId, Marked)
);

CREATE TABLE SendedBox (
	SendedId INT AUTO_INCREMENT PRIMARY KEY,
	SenderId INT NOT NULL,
	SendToId VARCHAR(2000) NOT NULL DEFAULT '',
	CopyToId VARCHAR(2000) NOT NULL DEFAULT '',
	Subject VARCHAR(200) NOT NULL DEFAULT '',
	Content TEXT,
	FilePath VARCHAR(2000) NOT NULL DEFAULT '',
	Priority SMALLINT NOT NULL DEFAULT 0,
	SendTime DATETIME,
	Marked INT NOT NULL DEFAULT 0,
	KEY (SenderId, Marked)
);

CREATE TABLE DraftBox (
	DraftId INT AUTO_INCREMENT PRIMARY KEY,
	SenderId INT NOT NULL,
	SentToId VARCHAR(2000) NOT NULL DEFAULT '',
	CopyToId VARCHAR(2000) NOT NULL DEFAULT '',
	Subject VARCHAR(200) NOT NULL DEFAULT '',
	Content TEXT,
	FilePath VARCHAR(2000) NOT NULL DEFAULT '',
	Priority SMALLINT NOT NULL DEFAULT 0,
	SaveTime DATETIME,
	Marked INT NOT NULL DEFAULT 0,
	KEY (SenderId, Marked)
);

-- Forum: bbstype is a forum (managerid = its master), bbs a post (revertid 0 = thread, else the thread it answers).
CREATE TABLE bbstype (
	typeid INT AUTO_INCREMENT PRIMARY KEY,
	type VARCHAR(50) NOT NULL,
	managerid INT NOT NULL
);

CREATE TABLE bbs (
	bbsid INT AUTO_INCREMENT PRIMARY KEY,
	typeid INT NOT NULL,
	revertid INT NOT NULL DEFAULT 0,
	subject VARCHAR(100) NOT NULL DEFAULT '',
	publishtime DATETIME,
	authorid INT NOT NULL,
	email VARCHAR(100),
	content TEXT,
	icon VARCHAR(50),
	surveyid INT NOT NULL DEFAULT 0,
	points INT NOT NULL DEFAULT 0,
	reply INT NOT NULL DEFAULT 0,
	KEY (typeid, revertid)
);

-- Surveys and their options (points = votes).
CREATE TABLE survey (
	surveyid INT AUTO_INCREMENT PRIMARY KEY,
	subject CHAR(100) NOT NULL DEFAULT '',
	memo VARCHAR(1000),
	type SMALLINT NOT NULL DEFAULT 0,
	datefrom DATETIME,
	dateto DATETIME
);

CREATE TABLE surveyoption (
	id INT AUTO_INCREMENT PRIMARY KEY,
	surveyid INT NOT NULL,
	surveyoption VARCHAR(1000) NOT NULL DEFAULT '',
	points FLOAT NOT NULL DEFAULT 0,
	KEY (surveyid)
);

-- Seed: the forums that no job creates, and the staff of stubs/Services/seed.xml (the stand-in store writes later changes through).
INSERT INTO comaddresslist (userid, name, nick, email) VALUES
	(1, '张伟', '老张', 'zhangwei@example.com'),
	(2, '李娜', '小李', 'lina@example.com'),
	(3, '王强', '小王', 'wangqiang@example.com'),
	(4, '赵敏', '小赵', 'zhaomin@example.com');
INSERT INTO bbstype (typeid, type, managerid) VALUES (1, '综合讨论', 1), (2, '技术交流', 2);

-- Names of an id list ("3,5,") in the same order, each followed by ','.
CREATE FUNCTION MailNames(pIds VARCHAR(2000)) RETURNS VARCHAR(4000) READS SQL DATA
	RETURN (SELECT IFNULL(CONCAT(GROUP_CONCAT(name ORDER BY FIND_IN_SET(userid, pIds) SEPARATOR ','), ','), '')
		FROM comaddresslist WHERE FIND_IN_SET(userid, pIds));

-- Mail counts (functions: the value is @RETURN_VALUE).
CREATE FUNCTION sp_select_MailReceivedCount(pReceiver INT) RETURNS INT READS SQL DATA
	RETURN (SELECT COUNT(*) FROM ReceivedBox WHERE ReceiverId = pReceiver AND Marked = 0);
CREATE FUNCTION sp_select_MailReceivedNewCount(pReceiver INT) RETURNS INT READS SQL DATA
	RETURN (SELECT COUNT(*) FROM ReceivedBox WHERE ReceiverId = pReceiver AND Marked = 0 AND NewOrOld = 0);
CREATE FUNCTION sp_select_MailSentCount(pSender INT) RETURNS INT READS SQL DATA
	RETURN (SELECT COUNT(*) FROM SendedBox WHERE SenderId = pSender AND Marked = 0);
CREATE FUNCTION sp_select_MailDraftCount(pSender INT) RETURNS INT READS SQL DATA
	RETURN (SELECT COUNT(*) FROM DraftBox WHERE SenderId = pSender AND Marked = 0);
CREATE FUNCTION sp_select_MailDeletedCount(pUser INT) RETURNS INT READS SQL DATA
	RETURN (SELECT COUNT(*) FROM ReceivedBox WHERE ReceiverId = pUser AND Marked = 1)
		+ (SELECT COUNT(*) FROM DraftBox WHERE SenderId = pUser AND Marked = 1)
		+ (SELECT COUNT(*) FROM SendedBox WHERE SenderId = pUser AND Marked = 1);
CREATE FUNCTION sp_select_MailDeletedNewCount(pUser INT) RETURNS INT READS SQL DATA
	RETURN (SELECT COUNT(*) FROM ReceivedBox WHERE ReceiverId = pUser AND Marked = 1 AND NewOrOld = 0);

-- Mail lists (newest first) and single mails.
CREATE PROCEDURE sp_select_ReceivedMailSub(pReceiver INT)
	SELECT r.ReceivedId AS Receivedid, r.SenderId AS Senderid, r.ReceiverId AS Receiverid, r.NewOrOld, r.Priority,
		r.Subject, CONCAT(IFNULL(u.name, ''), ',') AS Name, r.SendTime AS Sendtime, IF(r.FilePath = '', 0, 1) AS Exist
	FROM ReceivedBox r LEFT JOIN comaddresslist u ON u.userid = r.SenderId
	WHERE r.ReceiverId = pReceiver AND r.Marked = 0 ORDER BY r.ReceivedId DESC;

DELIMITER //
CREATE PROCEDURE sp_select_ReceivedMailAll(pId INT)
BEGIN
	UPDATE ReceivedBox SET NewOrOld = 1 WHERE ReceivedId = pId;
	SELECT r.ReceivedId AS Receivedid, r.SenderId AS Senderid, r.ReceiverId AS Receiverid, MailNames(r.SendToId) AS SendTo,
		MailNames(r.CopyToId) AS CopyTo, u.name AS Name, r.SendTime AS Sendtime, r.Priority, r.Subject, r.Content,
		r.FilePath, r.NewOrOld, r.Marked
	FROM ReceivedBox r LEFT JOIN comaddresslist u ON u.userid = r.SenderId WHERE r.ReceivedId = pId;
END //
DELIMITER ;

CREATE PROCEDURE sp_select_TakeMailSub(pSender INT)
	SELECT SendedId AS Sendedid, SenderId AS Senderid, Priority, Subject, MailNames(SendToId) AS SendTo,
		MailNames(CopyToId) AS CopyTo, SendTime AS Sendtime, IF(FilePath = '', 0, 1) AS Exist, Marked
	FROM SendedBox WHERE SenderId = pSender AND Marked = 0 ORDER BY SendedId DESC;

CREATE PROCEDURE sp_select_TakeMailAll(pId INT)
	SELECT s.SendedId AS Sendedid, s.SenderId AS Senderid, MailNames(s.SendToId) AS SendTo, MailNames(s.CopyToId) AS CopyTo,
		u.name AS Name, s.SendTime AS Sendtime, s.Priority, s.Subject, s.Content, s.FilePath AS Filepath, s.Marked
	FROM SendedBox s LEFT JOIN comaddresslist u ON u.userid = s.SenderId WHERE s.SendedId = pId;

CREATE PROCEDURE sp_select_MailDraftBasic(pSender INT)
	SELECT DraftId, Priority, Subject, MailNames(SentToId) AS SentTo, SaveTime, FilePath, IF(FilePath = '', 0, 1) AS Exist
	FROM DraftBox WHERE SenderId = pSender AND Marked = 0 ORDER BY DraftId DESC;

CREATE PROCEDURE sp_select_MailDraftInfo(pSender INT, pDraft INT)
	SELECT SentToId, MailNames(SentToId) AS SentTo, CopyToId, MailNames(CopyToId) AS CopyTo, Subject, Content, FilePath,
		Priority, SaveTime
	FROM DraftBox WHERE SenderId = pSender AND DraftId = pDraft;

-- The trash: Box 1 = received (SentTo shows the sender), 2 = draft, 3 = sent.
CREATE PROCEDURE sp_select_MailDeleted(pUser INT)
	SELECT r.ReceivedId AS MailId, 1 AS Box, r.NewOrOld AS HaveRead, r.Priority, r.Subject,
		CONCAT(IFNULL(u.name, ''), ',') AS SentTo, r.SendToId AS SentToId, r.SendTime AS MailDate, r.FilePath,
		IF(r.FilePath = '', 0, 1) AS Exist
	FROM ReceivedBox r LEFT JOIN comaddresslist u ON u.userid = r.SenderId WHERE r.ReceiverId = pUser AND r.Marked = 1
	UNION ALL
	SELECT DraftId, 2, 1, Priority, Subject, MailNames(SentToId), SentToId, SaveTime, FilePath, IF(FilePath = '', 0, 1)
	FROM DraftBox WHERE SenderId = pUser AND Marked = 1
	UNION ALL
	SELECT SendedId, 3, 1, Priority, Subject, MailNames(SendToId), SendToId, SendTime, FilePath, IF(FilePath = '', 0, 1)
	FROM SendedBox WHERE SenderId = pUser AND Marked = 1
	ORDER BY MailDate DESC, MailId DESC;

DELIMITER //
CREATE PROCEDURE sp_select_MailDeletedInfo(pBox INT, pMail INT)
BEGIN
	IF pBox = 1 THEN
		SELECT SenderId, SendToId AS SentToId, CopyToId, Subject, SendTime AS MailDate, Content, FilePath, Priority
		FROM ReceivedBox WHERE ReceivedId = pMail;
	ELSEIF pBox = 2 THEN
		SELECT SenderId, SentToId, CopyToId, Subject, SaveTime AS MailDate, Content, FilePath, Priority
		FROM DraftBox WHERE DraftId = pMail;
	ELSE
		SELECT SenderId, SendToId AS SentToId, CopyToId, Subject, SendTime AS MailDate, Content, FilePath, Priority
		FROM SendedBox WHERE SendedId = pMail;
	END IF;
END //
DELIMITER ;

-- Forum: threads of a forum (@userid 0 = every author, else that author's threads), each followed by its replies;
-- BBSLEVEL 0 = thread, 1 = reply.
CREATE PROCEDURE sp_select_BBS(pType INT, pUser INT)
	SELECT b.bbsid AS BBSID, b.typeid AS TYPEID, b.revertid AS REVERTID, b.subject AS SUBJECT, b.publishtime AS PUBLISHTIME,
		b.authorid AS AUTHORID, IF(b.revertid = 0, 0, 1) AS BBSLEVEL, b.points AS POINTS, b.icon AS ICON
	FROM bbs b JOIN bbs t ON t.bbsid = IF(b.revertid = 0, b.bbsid, b.revertid)
	WHERE t.typeid = pType AND t.revertid = 0 AND (pUser = 0 OR t.authorid = pUser) ORDER BY t.bbsid DESC, BBSLEVEL, b.bbsid;

CREATE PROCEDURE sp_select_BBSChild(pCount INT, pType INT)
	SELECT a.bbsid, a.typeid, a.revertid, a.subject, a.publishtime, a.authorid, a.icon, a.surveyid, a.points, a.reply, b.nick
	FROM bbs a LEFT JOIN comaddresslist b ON b.userid = a.authorid
	WHERE a.typeid = pType AND a.revertid = 0 ORDER BY a.bbsid DESC LIMIT pCount;

DELIMITER //
CREATE FUNCTION sp_Insert_BBS(pType INT, pRevert INT, pSubject VARCHAR(100), pTime DATETIME, pAuthor INT,
	pEmail VARCHAR(100), pContent TEXT, pIcon VARCHAR(50), pSurvey INT, pPoints INT, pReply INT) RETURNS INT MODIFIES SQL DATA
BEGIN
	INSERT INTO bbs (typeid, revertid, subject, publishtime, authorid, email, content, icon, surveyid, points, reply)
		VALUES (pType, pRevert, pSubject, pTime, pAuthor, pEmail, pContent, pIcon, pSurvey, pPoints, pReply);
	RETURN ROW_COUNT();
END //

-- Surveys. sp_Update_SurveyInfo counts one vote for the option with that id.
CREATE FUNCTION sp_Insert_survey(pSubject CHAR(100), pMemo VARCHAR(1000), pType SMALLINT, pFrom DATETIME, pTo DATETIME)
	RETURNS INT MODIFIES SQL DATA
BEGIN
	INSERT INTO survey (subject, memo, type, datefrom, dateto) VALUES (pSubject, pMemo, pType, pFrom, pTo);
	RETURN ROW_COUNT();
END //

CREATE FUNCTION sp_Insert_SurveyOption(pSurvey INT, pOption VARCHAR(1000), pPoints FLOAT) RETURNS INT MODIFIES SQL DATA
BEGIN
	INSERT INTO surveyoption (surveyid, surveyoption, points) VALUES (pSurvey, pOption, pPoints);
	RETURN ROW_COUNT();
END //

CREATE FUNCTION sp_Update_SurveyInfo(pId INT) RETURNS INT MODIFIES SQL DATA
BEGIN
	UPDATE surveyoption SET points = points + 1 WHERE id = pId;
	RETURN ROW_COUNT();
END //

DELIMITER ;

CREATE PROCEDURE sp_select_Survery(pSurvey INT)
	SELECT surveyid AS SurveyId, subject, memo, type, datefrom, dateto FROM survey WHERE surveyid = pSurvey;

CREATE PROCEDURE sp_select_SurveryInfo(pSurvey INT)
	SELECT id, surveyid AS SurveyId, surveyoption AS SurveyOption, points FROM surveyoption WHERE surveyid = pSurvey ORDER BY id;

CREATE PROCEDURE sp_select_SurveyResult(pSurvey INT)
	SELECT o.id, o.surveyoption AS SurveyOption, o.points,
		IF(t.total = 0, 0, ROUND(o.points * 100 / t.total, 2)) AS percent
	FROM surveyoption o, (SELECT SUM(points) AS total FROM surveyoption WHERE surveyid = pSurvey) t
	WHERE o.surveyid = pSurvey ORDER BY o.id;
