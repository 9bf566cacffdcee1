-- The named procedures of the data-access classes, written by hand.

DELIMITER //

-- message_search: as the common _search, and isValidite = '1' keeps only the messages whose time span holds now.
DROP PROCEDURE IF EXISTS `message_search`//
CREATE PROCEDURE `message_search`(IN `MsgID` int(11), IN `Title` text, IN `Content` text, IN `SUserID` int(11), IN `SType` int(11), IN `ApplyUserView` text, IN `SUnitInfoID` int(11), IN `ApplyUnitUserView` text, IN `SRecomUnitInfoID` int(11), IN `RecomUnitUserView` text, IN `SAccpetID` int(11), IN `AccpetUserView` text, IN `SBureauID` int(11), IN `BureauUserView` text, IN `SystemID` int(11), IN `StartTime` datetime, IN `EndTime` datetime, IN `CreateTime` datetime, IN `Status` text,
    IN `isValidite` CHAR(1), IN `pageindex` INT, IN `pagesize` INT, IN `orderby` VARCHAR(4000), IN `desc` INT, IN `docount` INT, IN `userrole` VARCHAR(4000))
BEGIN
    DECLARE order_page VARCHAR(4200) DEFAULT order_and_page(`orderby`, 'MsgID', `desc`, `pageindex`, `pagesize`);
    IF `docount` = 1 THEN
        EXECUTE IMMEDIATE 'SELECT COUNT(*) FROM `message` WHERE (? IS NULL OR `MsgID` = ?) AND (? IS NULL OR `Title` = ?) AND (? IS NULL OR `Content` = ?) AND (? IS NULL OR `SUserID` = ?) AND (? IS NULL OR `SType` = ?) AND (? IS NULL OR `ApplyUserView` = ?) AND (? IS NULL OR `SUnitInfoID` = ?) AND (? IS NULL OR `ApplyUnitUserView` = ?) AND (? IS NULL OR `SRecomUnitInfoID` = ?) AND (? IS NULL OR `RecomUnitUserView` = ?) AND (? IS NULL OR `SAccpetID` = ?) AND (? IS NULL OR `AccpetUserView` = ?) AND (? IS NULL OR `SBureauID` = ?) AND (? IS NULL OR `BureauUserView` = ?) AND (? IS NULL OR `SystemID` = ?) AND (? IS NULL OR `StartTime` = ?) AND (? IS NULL OR `EndTime` = ?) AND (? IS NULL OR `CreateTime` = ?) AND (? IS NULL OR `Status` = ?) AND (IFNULL(?, 0) <> 1 OR NOW() BETWEEN `StartTime` AND `EndTime`)'
            USING `MsgID`, `MsgID`, `Title`, `Title`, `Content`, `Content`, `SUserID`, `SUserID`, `SType`, `SType`, `ApplyUserView`, `ApplyUserView`, `SUnitInfoID`, `SUnitInfoID`, `ApplyUnitUserView`, `ApplyUnitUserView`, `SRecomUnitInfoID`, `SRecomUnitInfoID`, `RecomUnitUserView`, `RecomUnitUserView`, `SAccpetID`, `SAccpetID`, `AccpetUserView`, `AccpetUserView`, `SBureauID`, `SBureauID`, `BureauUserView`, `BureauUserView`, `SystemID`, `SystemID`, `StartTime`, `StartTime`, `EndTime`, `EndTime`, `CreateTime`, `CreateTime`, `Status`, `Status`, `isValidite`;
    ELSE
        EXECUTE IMMEDIATE CONCAT('SELECT * FROM `message` WHERE (? IS NULL OR `MsgID` = ?) AND (? IS NULL OR `Title` = ?) AND (? IS NULL OR `Content` = ?) AND (? IS NULL OR `SUserID` = ?) AND (? IS NULL OR `SType` = ?) AND (? IS NULL OR `ApplyUserView` = ?) AND (? IS NULL OR `SUnitInfoID` = ?) AND (? IS NULL OR `ApplyUnitUserView` = ?) AND (? IS NULL OR `SRecomUnitInfoID` = ?) AND (? IS NULL OR `RecomUnitUserView` = ?) AND (? IS NULL OR `SAccpetID` = ?) AND (? IS NULL OR `AccpetUserView` = ?) AND (? IS NULL OR `SBureauID` = ?) AND (? IS NULL OR `BureauUserView` = ?) AND (? IS NULL OR `SystemID` = ?) AND (? IS NULL OR `StartTime` = ?) AND (? IS NULL OR `EndTime` = ?) AND (? IS NULL OR `CreateTime` = ?) AND (? IS NULL OR `Status` = ?) AND (IFNULL(?, 0) <> 1 OR NOW() BETWEEN `StartTime` AND `EndTime`)', order_page)
            USING `MsgID`, `MsgID`, `Title`, `Title`, `Content`, `Content`, `SUserID`, `SUserID`, `SType`, `SType`, `ApplyUserView`, `ApplyUserView`, `SUnitInfoID`, `SUnitInfoID`, `ApplyUnitUserView`, `ApplyUnitUserView`, `SRecomUnitInfoID`, `SRecomUnitInfoID`, `RecomUnitUserView`, `RecomUnitUserView`, `SAccpetID`, `SAccpetID`, `AccpetUserView`, `AccpetUserView`, `SBureauID`, `SBureauID`, `BureauUserView`, `BureauUserView`, `SystemID`, `SystemID`, `StartTime`, `StartTime`, `EndTime`, `EndTime`, `CreateTime`, `CreateTime`, `Status`, `Status`, `isValidite`;
    END IF;
END//

DELIMITER ;

DELIMITER //

-- projectapply_fuzzy_filter: the WHERE condition of a fuzzy search on projectapply's columns, one pair of
-- placeholders a column (the value twice): a text column contains it, another equals it.
DROP FUNCTION IF EXISTS `projectapply_fuzzy_filter`//
CREATE FUNCTION `projectapply_fuzzy_filter`() RETURNS TEXT DETERMINISTIC
RETURN CONCAT(
    '(? IS NULL OR `ProjectID` = ?) AND (? IS NULL OR `UserID` = ?) AND ',
    '(? IS NULL OR LOCATE(?, `ProjectName`) > 0) AND (? IS NULL OR LOCATE(?, `PlanType`) > 0) AND ',
    '(? IS NULL OR LOCATE(?, `ProjectResponser`) > 0) AND ',
    '(? IS NULL OR LOCATE(?, `ProjectTelephone`) > 0) AND (? IS NULL OR `UnitID` = ?) AND ',
    '(? IS NULL OR LOCATE(?, `UnitName`) > 0) AND (? IS NULL OR `RecommID` = ?) AND ',
    '(? IS NULL OR LOCATE(?, `OriginUnit`) > 0) AND (? IS NULL OR LOCATE(?, `ChsCode`) > 0) AND ',
    '(? IS NULL OR `SubmitTime` = ?) AND (? IS NULL OR LOCATE(?, `CopyNum`) > 0) AND ',
    '(? IS NULL OR LOCATE(?, `BarCodePath`) > 0) AND (? IS NULL OR LOCATE(?, `DealNum`) > 0) AND ',
    '(? IS NULL OR `DataTime` = ?) AND (? IS NULL OR LOCATE(?, `Year`) > 0) AND ',
    '(? IS NULL OR LOCATE(?, `ProTeck`) > 0) AND (? IS NULL OR LOCATE(?, `ProItem`) > 0) AND ',
    '(? IS NULL OR LOCATE(?, `IsProInter`) > 0) AND (? IS NULL OR LOCATE(?, `IsProvince`) > 0) AND ',
    '(? IS NULL OR LOCATE(?, `IsProperty`) > 0) AND (? IS NULL OR LOCATE(?, `State`) > 0) AND ',
    '(? IS NULL OR LOCATE(?, `TeckCode`) > 0) AND (? IS NULL OR LOCATE(?, `ViewFlag`) > 0) AND ',
    '(? IS NULL OR LOCATE(?, `Batch`) > 0) AND (? IS NULL OR LOCATE(?, `UnitState`) > 0) AND ',
    '(? IS NULL OR LOCATE(?, `TitleNum`) > 0) AND (? IS NULL OR LOCATE(?, `OrganizationalForms`) > 0) AND ',
    '(? IS NULL OR LOCATE(?, `IsProject`) > 0) AND (? IS NULL OR LOCATE(?, `Progress`) > 0) AND ',
    '(? IS NULL OR LOCATE(?, `RecomnState`) > 0) AND (? IS NULL OR LOCATE(?, `ChsState`) > 0) AND ',
    '(? IS NULL OR LOCATE(?, `PiCi`) > 0) AND (? IS NULL OR LOCATE(?, `Reserve1`) > 0) AND ',
    '(? IS NULL OR LOCATE(?, `Reserve2`) > 0) AND (? IS NULL OR LOCATE(?, `Reserve3`) > 0)')//

-- projects (fuzzy), each with its pre-choice: the columns of its prechoose row by ProjectID but ProjectID and ProjectName; isprechoose '1': those that have one, '0': those that have none; ispass: its IsPass equals it; verify '1': it has a Verifier, '0': it has none
DROP PROCEDURE IF EXISTS `projectapply_search_for_pre_choose`//
CREATE PROCEDURE `projectapply_search_for_pre_choose`(
    IN `projectid` INT, IN `userid` INT, IN `projectname` TEXT, IN `plantype` TEXT, IN `projectresponser` TEXT,
    IN `projecttelephone` TEXT, IN `unitid` INT, IN `unitname` TEXT, IN `recommid` INT, IN `originunit` TEXT,
    IN `chscode` TEXT, IN `submittime` DATETIME, IN `copynum` TEXT, IN `barcodepath` TEXT, IN `dealnum` TEXT,
    IN `datatime` DATETIME, IN `year` TEXT, IN `proteck` TEXT, IN `proitem` TEXT, IN `isprointer` TEXT,
    IN `isprovince` TEXT, IN `isproperty` TEXT, IN `state` TEXT, IN `teckcode` TEXT, IN `viewflag` TEXT,
    IN `batch` TEXT, IN `unitstate` TEXT, IN `titlenum` TEXT, IN `organizationalforms` TEXT,
    IN `isproject` TEXT, IN `progress` TEXT, IN `recomnstate` TEXT, IN `chsstate` TEXT, IN `pici` TEXT,
    IN `reserve1` TEXT, IN `reserve2` TEXT, IN `reserve3` TEXT,
    IN `isprechoose` VARCHAR(10), IN `ispass` TEXT, IN `verify` VARCHAR(10),
    IN `pageindex` INT, IN `pagesize` INT, IN `orderby` VARCHAR(4000), IN `desc` INT, IN `docount` INT,
    IN `userrole` VARCHAR(4000))
BEGIN
    DECLARE fuzzy_filter TEXT DEFAULT projectapply_fuzzy_filter();
    DECLARE order_page VARCHAR(4200) DEFAULT order_and_page(`orderby`, 'ProjectID', `desc`, `pageindex`, `pagesize`);
    DECLARE has_prechoose INT DEFAULT CASE `isprechoose` WHEN '1' THEN 1 WHEN '0' THEN 0 END;
    DECLARE verified INT DEFAULT CASE `verify` WHEN '1' THEN 1 WHEN '0' THEN 0 END;
    EXECUTE IMMEDIATE CONCAT(IF(`docount` = 1, 'SELECT COUNT(*)', 'SELECT *'), ' FROM (SELECT `projectapply`.*, ',
        '`prechoose`.`PreChooseID`, `prechoose`.`ApplyUnit`, `prechoose`.`ApplyNum`, `prechoose`.`IsPass`, ',
        '`prechoose`.`Significance`, `prechoose`.`Policy`, `prechoose`.`ProjectStatus`, `prechoose`.`Create`, ',
        '`prechoose`.`Prospect`, `prechoose`.`Technology`, `prechoose`.`Science`, ',
        '`prechoose`.`ProjectAbility`, `prechoose`.`Implementation`, `prechoose`.`TechReasonable`, ',
        '`prechoose`.`ProcessReasonable`, `prechoose`.`BugetReasonable`, `prechoose`.`EconomicEffect`, ',
        '`prechoose`.`ProjectRisk`, `prechoose`.`CreateRemark`, `prechoose`.`EconomicRemark`, ',
        '`prechoose`.`AbilityRemark`, `prechoose`.`ProjectReviseAndAdjust`, `prechoose`.`NoPassReason`, ',
        '`prechoose`.`OtherOpinion`, `prechoose`.`CreateTime`, `prechoose`.`ExpertSinger`, ',
        '`prechoose`.`ExpertSingerTime`, `prechoose`.`SpecialFieldOpinion`, `prechoose`.`SpericalSinger`, ',
        '`prechoose`.`SpericalSingerTime`, `prechoose`.`FieldOpinion`, `prechoose`.`FieldSinger`, ',
        '`prechoose`.`FieldSingerTime`, `prechoose`.`Writer`, `prechoose`.`WriterDateTime`, ',
        '`prechoose`.`Verifier`, `prechoose`.`VerfifierDateTime`, `prechoose`.`VerfierOpinion` ',
        'FROM `projectapply` LEFT JOIN `prechoose` ON `prechoose`.`ProjectID` = `projectapply`.`ProjectID`) AS `found` WHERE ',
        fuzzy_filter,
        ' AND (? IS NULL OR (`PreChooseID` IS NOT NULL) = ?) AND (? IS NULL OR `IsPass` = ?)',
        ' AND (? IS NULL OR (COALESCE(`Verifier`, '''') <> '''') = ?)',
        IF(`docount` = 1, '', order_page))
        USING
        `projectid`, `projectid`, `userid`, `userid`, `projectname`, `projectname`, `plantype`, `plantype`,
        `projectresponser`, `projectresponser`, `projecttelephone`, `projecttelephone`, `unitid`, `unitid`,
        `unitname`, `unitname`, `recommid`, `recommid`, `originunit`, `originunit`, `chscode`, `chscode`,
        `submittime`, `submittime`, `copynum`, `copynum`, `barcodepath`, `barcodepath`, `dealnum`, `dealnum`,
        `datatime`, `datatime`, `year`, `year`, `proteck`, `proteck`, `proitem`, `proitem`,
        `isprointer`, `isprointer`, `isprovince`, `isprovince`, `isproperty`, `isproperty`, `state`, `state`,
        `teckcode`, `teckcode`, `viewflag`, `viewflag`, `batch`, `batch`, `unitstate`, `unitstate`,
        `titlenum`, `titlenum`, `organizationalforms`, `organizationalforms`, `isproject`, `isproject`,
        `progress`, `progress`, `recomnstate`, `recomnstate`, `chsstate`, `chsstate`, `pici`, `pici`,
        `reserve1`, `reserve1`, `reserve2`, `reserve2`, `reserve3`, `reserve3`,
        has_prechoose, has_prechoose, `ispass`, `ispass`, verified, verified;
END//

-- as projectapply_search_for_pre_choose, for printing: only the projects (fuzzy) that have a pre-choice, with it; ispass: its IsPass equals it
DROP PROCEDURE IF EXISTS `projectapply_search_for_pre_choose_for_print`//
CREATE PROCEDURE `projectapply_search_for_pre_choose_for_print`(
    IN `projectid` INT, IN `userid` INT, IN `projectname` TEXT, IN `plantype` TEXT, IN `projectresponser` TEXT,
    IN `projecttelephone` TEXT, IN `unitid` INT, IN `unitname` TEXT, IN `recommid` INT, IN `originunit` TEXT,
    IN `chscode` TEXT, IN `submittime` DATETIME, IN `copynum` TEXT, IN `barcodepath` TEXT, IN `dealnum` TEXT,
    IN `datatime` DATETIME, IN `year` TEXT, IN `proteck` TEXT, IN `proitem` TEXT, IN `isprointer` TEXT,
    IN `isprovince` TEXT, IN `isproperty` TEXT, IN `state` TEXT, IN `teckcode` TEXT, IN `viewflag` TEXT,
    IN `batch` TEXT, IN `unitstate` TEXT, IN `titlenum` TEXT, IN `organizationalforms` TEXT,
    IN `isproject` TEXT, IN `progress` TEXT, IN `recomnstate` TEXT, IN `chsstate` TEXT, IN `pici` TEXT,
    IN `reserve1` TEXT, IN `reserve2` TEXT, IN `reserve3` TEXT,
    IN `ispass` TEXT,
    IN `pageindex` INT, IN `pagesize` INT, IN `orderby` VARCHAR(4000), IN `desc` INT, IN `docount` INT,
    IN `userrole` VARCHAR(4000))
BEGIN
    DECLARE fuzzy_filter TEXT DEFAULT projectapply_fuzzy_filter();
    DECLARE order_page VARCHAR(4200) DEFAULT order_and_page(`orderby`, 'ProjectID', `desc`, `pageindex`, `pagesize`);
    EXECUTE IMMEDIATE CONCAT(IF(`docount` = 1, 'SELECT COUNT(*)', 'SELECT *'), ' FROM (SELECT `projectapply`.*, ',
        '`prechoose`.`PreChooseID`, `prechoose`.`ApplyUnit`, `prechoose`.`ApplyNum`, `prechoose`.`IsPass`, ',
        '`prechoose`.`Significance`, `prechoose`.`Policy`, `prechoose`.`ProjectStatus`, `prechoose`.`Create`, ',
        '`prechoose`.`Prospect`, `prechoose`.`Technology`, `prechoose`.`Science`, ',
        '`prechoose`.`ProjectAbility`, `prechoose`.`Implementation`, `prechoose`.`TechReasonable`, ',
        '`prechoose`.`ProcessReasonable`, `prechoose`.`BugetReasonable`, `prechoose`.`EconomicEffect`, ',
        '`prechoose`.`ProjectRisk`, `prechoose`.`CreateRemark`, `prechoose`.`EconomicRemark`, ',
        '`prechoose`.`AbilityRemark`, `prechoose`.`ProjectReviseAndAdjust`, `prechoose`.`NoPassReason`, ',
        '`prechoose`.`OtherOpinion`, `prechoose`.`CreateTime`, `prechoose`.`ExpertSinger`, ',
        '`prechoose`.`ExpertSingerTime`, `prechoose`.`SpecialFieldOpinion`, `prechoose`.`SpericalSinger`, ',
        '`prechoose`.`SpericalSingerTime`, `prechoose`.`FieldOpinion`, `prechoose`.`FieldSinger`, ',
        '`prechoose`.`FieldSingerTime`, `prechoose`.`Writer`, `prechoose`.`WriterDateTime`, ',
        '`prechoose`.`Verifier`, `prechoose`.`VerfifierDateTime`, `prechoose`.`VerfierOpinion` ',
        'FROM `projectapply` JOIN `prechoose` ON `prechoose`.`ProjectID` = `projectapply`.`ProjectID`) AS `found` WHERE ',
        fuzzy_filter,
        ' AND (? IS NULL OR `IsPass` = ?)',
        IF(`docount` = 1, '', order_page))
        USING
        `projectid`, `projectid`, `userid`, `userid`, `projectname`, `projectname`, `plantype`, `plantype`,
        `projectresponser`, `projectresponser`, `projecttelephone`, `projecttelephone`, `unitid`, `unitid`,
        `unitname`, `unitname`, `recommid`, `recommid`, `originunit`, `originunit`, `chscode`, `chscode`,
        `submittime`, `submittime`, `copynum`, `copynum`, `barcodepath`, `barcodepath`, `dealnum`, `dealnum`,
        `datatime`, `datatime`, `year`, `year`, `proteck`, `proteck`, `proitem`, `proitem`,
        `isprointer`, `isprointer`, `isprovince`, `isprovince`, `isproperty`, `isproperty`, `state`, `state`,
        `teckcode`, `teckcode`, `viewflag`, `viewflag`, `batch`, `batch`, `unitstate`, `unitstate`,
        `titlenum`, `titlenum`, `organizationalforms`, `organizationalforms`, `isproject`, `isproject`,
        `progress`, `progress`, `recomnstate`, `recomnstate`, `chsstate`, `chsstate`, `pici`, `pici`,
        `reserve1`, `reserve1`, `reserve2`, `reserve2`, `reserve3`, `reserve3`,
        `ispass`, `ispass`;
END//

-- projects (fuzzy) to view; ispass: the project's pre-choice (prechoose by ProjectID) has that IsPass; sqlText: an SQL condition on projectapply's columns, added as it is
DROP PROCEDURE IF EXISTS `projectapply_search_for_view`//
CREATE PROCEDURE `projectapply_search_for_view`(
    IN `projectid` INT, IN `userid` INT, IN `projectname` TEXT, IN `plantype` TEXT, IN `projectresponser` TEXT,
    IN `projecttelephone` TEXT, IN `unitid` INT, IN `unitname` TEXT, IN `recommid` INT, IN `originunit` TEXT,
    IN `chscode` TEXT, IN `submittime` DATETIME, IN `copynum` TEXT, IN `barcodepath` TEXT, IN `dealnum` TEXT,
    IN `datatime` DATETIME, IN `year` TEXT, IN `proteck` TEXT, IN `proitem` TEXT, IN `isprointer` TEXT,
    IN `isprovince` TEXT, IN `isproperty` TEXT, IN `state` TEXT, IN `teckcode` TEXT, IN `viewflag` TEXT,
    IN `batch` TEXT, IN `unitstate` TEXT, IN `titlenum` TEXT, IN `organizationalforms` TEXT,
    IN `isproject` TEXT, IN `progress` TEXT, IN `recomnstate` TEXT, IN `chsstate` TEXT, IN `pici` TEXT,
    IN `reserve1` TEXT, IN `reserve2` TEXT, IN `reserve3` TEXT,
    IN `ispass` TEXT, IN `sqlText` TEXT,
    IN `pageindex` INT, IN `pagesize` INT, IN `orderby` VARCHAR(4000), IN `desc` INT, IN `docount` INT,
    IN `userrole` VARCHAR(4000))
BEGIN
    DECLARE fuzzy_filter TEXT DEFAULT projectapply_fuzzy_filter();
    DECLARE order_page VARCHAR(4200) DEFAULT order_and_page(`orderby`, 'ProjectID', `desc`, `pageindex`, `pagesize`);
    EXECUTE IMMEDIATE CONCAT(IF(`docount` = 1, 'SELECT COUNT(*)', 'SELECT *'), ' FROM `projectapply` WHERE ',
        fuzzy_filter,
        ' AND (? IS NULL OR EXISTS (SELECT 1 FROM `prechoose` WHERE `prechoose`.`ProjectID` = `projectapply`.`ProjectID` AND `prechoose`.`IsPass` = ?))',
        IF(COALESCE(`sqlText`, '') = '', '', CONCAT(' AND (', `sqlText`, ')')),
        IF(`docount` = 1, '', order_page))
        USING
        `projectid`, `projectid`, `userid`, `userid`, `projectname`, `projectname`, `plantype`, `plantype`,
        `projectresponser`, `projectresponser`, `projecttelephone`, `projecttelephone`, `unitid`, `unitid`,
        `unitname`, `unitname`, `recommid`, `recommid`, `originunit`, `originunit`, `chscode`, `chscode`,
        `submittime`, `submittime`, `copynum`, `copynum`, `barcodepath`, `barcodepath`, `dealnum`, `dealnum`,
        `datatime`, `datatime`, `year`, `year`, `proteck`, `proteck`, `proitem`, `proitem`,
        `isprointer`, `isprointer`, `isprovince`, `isprovince`, `isproperty`, `isproperty`, `state`, `state`,
        `teckcode`, `teckcode`, `viewflag`, `viewflag`, `batch`, `batch`, `unitstate`, `unitstate`,
        `titlenum`, `titlenum`, `organizationalforms`, `organizationalforms`, `isproject`, `isproject`,
        `progress`, `progress`, `recomnstate`, `recomnstate`, `chsstate`, `chsstate`, `pici`, `pici`,
        `reserve1`, `reserve1`, `reserve2`, `reserve2`, `reserve3`, `reserve3`,
        `ispass`, `ispass`;
END//

-- projects (exact) submitted (SubmitTime) from the start of month Y-M to the end of month YY-MM (a bound missing its year or month is open); usertype: the Type of the submitting user (users by UserID), 0 or less: any
DROP PROCEDURE IF EXISTS `projectapply_advance_search`//
CREATE PROCEDURE `projectapply_advance_search`(
    IN `projectid` INT, IN `userid` INT, IN `projectname` TEXT, IN `plantype` TEXT, IN `projectresponser` TEXT,
    IN `projecttelephone` TEXT, IN `unitid` INT, IN `unitname` TEXT, IN `recommid` INT, IN `originunit` TEXT,
    IN `chscode` TEXT, IN `submittime` DATETIME, IN `copynum` TEXT, IN `barcodepath` TEXT, IN `dealnum` TEXT,
    IN `datatime` DATETIME, IN `year` TEXT, IN `proteck` TEXT, IN `proitem` TEXT, IN `isprointer` TEXT,
    IN `isprovince` TEXT, IN `isproperty` TEXT, IN `state` TEXT, IN `teckcode` TEXT, IN `viewflag` TEXT,
    IN `batch` TEXT, IN `unitstate` TEXT, IN `titlenum` TEXT, IN `organizationalforms` TEXT,
    IN `isproject` TEXT, IN `progress` TEXT, IN `recomnstate` TEXT, IN `chsstate` TEXT, IN `pici` TEXT,
    IN `reserve1` TEXT, IN `reserve2` TEXT, IN `reserve3` TEXT,
    IN `usertype` INT, IN `M` VARCHAR(500), IN `Y` VARCHAR(500), IN `MM` VARCHAR(500), IN `YY` VARCHAR(500),
    IN `pageindex` INT, IN `pagesize` INT, IN `orderby` VARCHAR(4000), IN `desc` INT, IN `docount` INT,
    IN `userrole` VARCHAR(4000))
BEGIN
    DECLARE order_page VARCHAR(4200) DEFAULT order_and_page(`orderby`, 'ProjectID', `desc`, `pageindex`, `pagesize`);
    DECLARE user_type VARCHAR(20) DEFAULT IF(`usertype` > 0, CAST(`usertype` AS CHAR), NULL);
    DECLARE from_time DATETIME DEFAULT STR_TO_DATE(CONCAT(NULLIF(TRIM(`Y`), ''), '-', NULLIF(TRIM(`M`), ''), '-1'), '%Y-%m-%d');
    DECLARE to_time DATETIME DEFAULT STR_TO_DATE(CONCAT(NULLIF(TRIM(`YY`), ''), '-', NULLIF(TRIM(`MM`), ''), '-1'), '%Y-%m-%d')
        + INTERVAL 1 MONTH;
    EXECUTE IMMEDIATE CONCAT(IF(`docount` = 1, 'SELECT COUNT(*)', 'SELECT *'), ' FROM `projectapply` WHERE ',
        '(? IS NULL OR `ProjectID` = ?) AND (? IS NULL OR `UserID` = ?) AND ',
        '(? IS NULL OR `ProjectName` = ?) AND (? IS NULL OR `PlanType` = ?) AND ',
        '(? IS NULL OR `ProjectResponser` = ?) AND (? IS NULL OR `ProjectTelephone` = ?) AND ',
        '(? IS NULL OR `UnitID` = ?) AND (? IS NULL OR `UnitName` = ?) AND (? IS NULL OR `RecommID` = ?) AND ',
        '(? IS NULL OR `OriginUnit` = ?) AND (? IS NULL OR `ChsCode` = ?) AND ',
        '(? IS NULL OR `SubmitTime` = ?) AND (? IS NULL OR `CopyNum` = ?) AND ',
        '(? IS NULL OR `BarCodePath` = ?) AND (? IS NULL OR `DealNum` = ?) AND ',
        '(? IS NULL OR `DataTime` = ?) AND (? IS NULL OR `Year` = ?) AND (? IS NULL OR `ProTeck` = ?) AND ',
        '(? IS NULL OR `ProItem` = ?) AND (? IS NULL OR `IsProInter` = ?) AND ',
        '(? IS NULL OR `IsProvince` = ?) AND (? IS NULL OR `IsProperty` = ?) AND ',
        '(? IS NULL OR `State` = ?) AND (? IS NULL OR `TeckCode` = ?) AND (? IS NULL OR `ViewFlag` = ?) AND ',
        '(? IS NULL OR `Batch` = ?) AND (? IS NULL OR `UnitState` = ?) AND (? IS NULL OR `TitleNum` = ?) AND ',
        '(? IS NULL OR `OrganizationalForms` = ?) AND (? IS NULL OR `IsProject` = ?) AND ',
        '(? IS NULL OR `Progress` = ?) AND (? IS NULL OR `RecomnState` = ?) AND ',
        '(? IS NULL OR `ChsState` = ?) AND (? IS NULL OR `PiCi` = ?) AND (? IS NULL OR `Reserve1` = ?) AND ',
        '(? IS NULL OR `Reserve2` = ?) AND (? IS NULL OR `Reserve3` = ?)',
        ' AND (? IS NULL OR EXISTS (SELECT 1 FROM `users` WHERE `users`.`UserID` = `projectapply`.`UserID` AND `users`.`Type` = ?))',
        ' AND (? IS NULL OR `SubmitTime` >= ?) AND (? IS NULL OR `SubmitTime` < ?)',
        IF(`docount` = 1, '', order_page))
        USING
        `projectid`, `projectid`, `userid`, `userid`, `projectname`, `projectname`, `plantype`, `plantype`,
        `projectresponser`, `projectresponser`, `projecttelephone`, `projecttelephone`, `unitid`, `unitid`,
        `unitname`, `unitname`, `recommid`, `recommid`, `originunit`, `originunit`, `chscode`, `chscode`,
        `submittime`, `submittime`, `copynum`, `copynum`, `barcodepath`, `barcodepath`, `dealnum`, `dealnum`,
        `datatime`, `datatime`, `year`, `year`, `proteck`, `proteck`, `proitem`, `proitem`,
        `isprointer`, `isprointer`, `isprovince`, `isprovince`, `isproperty`, `isproperty`, `state`, `state`,
        `teckcode`, `teckcode`, `viewflag`, `viewflag`, `batch`, `batch`, `unitstate`, `unitstate`,
        `titlenum`, `titlenum`, `organizationalforms`, `organizationalforms`, `isproject`, `isproject`,
        `progress`, `progress`, `recomnstate`, `recomnstate`, `chsstate`, `chsstate`, `pici`, `pici`,
        `reserve1`, `reserve1`, `reserve2`, `reserve2`, `reserve3`, `reserve3`,
        user_type, user_type, from_time, from_time, to_time, to_time;
END//

-- projects (fuzzy) submitted (SubmitTime) from the start of month Y-M to the end of month YY-MM (a bound missing its year or month is open); usertype: the Type of the submitting user (users by UserID), 0 or less: any; sqlstr: an SQL condition on projectapply's columns, added as it is
DROP PROCEDURE IF EXISTS `projectapply_advance_fuzzysearch`//
CREATE PROCEDURE `projectapply_advance_fuzzysearch`(
    IN `projectid` INT, IN `userid` INT, IN `projectname` TEXT, IN `plantype` TEXT, IN `projectresponser` TEXT,
    IN `projecttelephone` TEXT, IN `unitid` INT, IN `unitname` TEXT, IN `recommid` INT, IN `originunit` TEXT,
    IN `chscode` TEXT, IN `submittime` DATETIME, IN `copynum` TEXT, IN `barcodepath` TEXT, IN `dealnum` TEXT,
    IN `datatime` DATETIME, IN `year` TEXT, IN `proteck` TEXT, IN `proitem` TEXT, IN `isprointer` TEXT,
    IN `isprovince` TEXT, IN `isproperty` TEXT, IN `state` TEXT, IN `teckcode` TEXT, IN `viewflag` TEXT,
    IN `batch` TEXT, IN `unitstate` TEXT, IN `titlenum` TEXT, IN `organizationalforms` TEXT,
    IN `isproject` TEXT, IN `progress` TEXT, IN `recomnstate` TEXT, IN `chsstate` TEXT, IN `pici` TEXT,
    IN `reserve1` TEXT, IN `reserve2` TEXT, IN `reserve3` TEXT,
    IN `usertype` INT, IN `M` VARCHAR(500), IN `Y` VARCHAR(500), IN `MM` VARCHAR(500), IN `YY` VARCHAR(500),
    IN `sqlstr` TEXT, IN `pageindex` INT, IN `pagesize` INT, IN `orderby` VARCHAR(4000), IN `desc` INT, IN `docount` INT,
    IN `userrole` VARCHAR(4000))
BEGIN
    DECLARE fuzzy_filter TEXT DEFAULT projectapply_fuzzy_filter();
    DECLARE order_page VARCHAR(4200) DEFAULT order_and_page(`orderby`, 'ProjectID', `desc`, `pageindex`, `pagesize`);
    DECLARE user_type VARCHAR(20) DEFAULT IF(`usertype` > 0, CAST(`usertype` AS CHAR), NULL);
    DECLARE from_time DATETIME DEFAULT STR_TO_DATE(CONCAT(NULLIF(TRIM(`Y`), ''), '-', NULLIF(TRIM(`M`), ''), '-1'), '%Y-%m-%d');
    DECLARE to_time DATETIME DEFAULT STR_TO_DATE(CONCAT(NULLIF(TRIM(`YY`), ''), '-', NULLIF(TRIM(`MM`), ''), '-1'), '%Y-%m-%d')
        + INTERVAL 1 MONTH;
    EXECUTE IMMEDIATE CONCAT(IF(`docount` = 1, 'SELECT COUNT(*)', 'SELECT *'), ' FROM `projectapply` WHERE ',
        fuzzy_filter,
        ' AND (? IS NULL OR EXISTS (SELECT 1 FROM `users` WHERE `users`.`UserID` = `projectapply`.`UserID` AND `users`.`Type` = ?))',
        ' AND (? IS NULL OR `SubmitTime` >= ?) AND (? IS NULL OR `SubmitTime` < ?)',
        IF(COALESCE(`sqlstr`, '') = '', '', CONCAT(' AND (', `sqlstr`, ')')),
        IF(`docount` = 1, '', order_page))
        USING
        `projectid`, `projectid`, `userid`, `userid`, `projectname`, `projectname`, `plantype`, `plantype`,
        `projectresponser`, `projectresponser`, `projecttelephone`, `projecttelephone`, `unitid`, `unitid`,
        `unitname`, `unitname`, `recommid`, `recommid`, `originunit`, `originunit`, `chscode`, `chscode`,
        `submittime`, `submittime`, `copynum`, `copynum`, `barcodepath`, `barcodepath`, `dealnum`, `dealnum`,
        `datatime`, `datatime`, `year`, `year`, `proteck`, `proteck`, `proitem`, `proitem`,
        `isprointer`, `isprointer`, `isprovince`, `isprovince`, `isproperty`, `isproperty`, `state`, `state`,
        `teckcode`, `teckcode`, `viewflag`, `viewflag`, `batch`, `batch`, `unitstate`, `unitstate`,
        `titlenum`, `titlenum`, `organizationalforms`, `organizationalforms`, `isproject`, `isproject`,
        `progress`, `progress`, `recomnstate`, `recomnstate`, `chsstate`, `chsstate`, `pici`, `pici`,
        `reserve1`, `reserve1`, `reserve2`, `reserve2`, `reserve3`, `reserve3`,
        user_type, user_type, from_time, from_time, to_time, to_time;
END//

-- the projectapplybasic rows (fuzzy) to print: printing adds no filter of its own
DROP PROCEDURE IF EXISTS `projectapplybasic_search_for_print`//
CREATE PROCEDURE `projectapplybasic_search_for_print`(
    IN `projectid` INT, IN `userid` INT, IN `projectname` TEXT, IN `type` TEXT, IN `year` INT,
    IN `responser` TEXT, IN `mobile` TEXT, IN `telephone` TEXT, IN `fax` TEXT, IN `email` TEXT,
    IN `submittime` DATETIME, IN `versionnum` TEXT, IN `barcodepath` TEXT, IN `dealnum` TEXT,
    IN `createtime` DATETIME, IN `state` TEXT, IN `approvaflowid` INT, IN `approvalsid` INT, IN `recycler` TEXT,
    IN `chus` TEXT, IN `unitid` INT, IN `unitname` TEXT, IN `recommid` INT, IN `idnumber` TEXT,
    IN `pageindex` INT, IN `pagesize` INT, IN `orderby` VARCHAR(4000), IN `desc` INT, IN `docount` INT,
    IN `userrole` VARCHAR(4000))
BEGIN
    DECLARE order_page VARCHAR(4200) DEFAULT order_and_page(`orderby`, 'ProjectID', `desc`, `pageindex`, `pagesize`);
    EXECUTE IMMEDIATE CONCAT(IF(`docount` = 1, 'SELECT COUNT(*)', 'SELECT *'), ' FROM `projectapplybasic` WHERE ',
        '(? IS NULL OR `ProjectID` = ?) AND (? IS NULL OR `UserID` = ?) AND ',
        '(? IS NULL OR LOCATE(?, `ProjectName`) > 0) AND (? IS NULL OR LOCATE(?, `Type`) > 0) AND ',
        '(? IS NULL OR `Year` = ?) AND (? IS NULL OR LOCATE(?, `Responser`) > 0) AND ',
        '(? IS NULL OR LOCATE(?, `Mobile`) > 0) AND (? IS NULL OR LOCATE(?, `Telephone`) > 0) AND ',
        '(? IS NULL OR LOCATE(?, `Fax`) > 0) AND (? IS NULL OR LOCATE(?, `Email`) > 0) AND ',
        '(? IS NULL OR `SubmitTime` = ?) AND (? IS NULL OR LOCATE(?, `VersionNum`) > 0) AND ',
        '(? IS NULL OR LOCATE(?, `BarCodePath`) > 0) AND (? IS NULL OR LOCATE(?, `DealNum`) > 0) AND ',
        '(? IS NULL OR `CreateTime` = ?) AND (? IS NULL OR LOCATE(?, `State`) > 0) AND ',
        '(? IS NULL OR `ApprovaFlowID` = ?) AND (? IS NULL OR `ApprovalsID` = ?) AND ',
        '(? IS NULL OR LOCATE(?, `Recycler`) > 0) AND (? IS NULL OR LOCATE(?, `Chus`) > 0) AND ',
        '(? IS NULL OR `UnitID` = ?) AND (? IS NULL OR LOCATE(?, `UnitName`) > 0) AND ',
        '(? IS NULL OR `RecommID` = ?) AND (? IS NULL OR LOCATE(?, `IDNumber`) > 0)',
        IF(`docount` = 1, '', order_page))
        USING
        `projectid`, `projectid`, `userid`, `userid`, `projectname`, `projectname`, `type`, `type`,
        `year`, `year`, `responser`, `responser`, `mobile`, `mobile`, `telephone`, `telephone`, `fax`, `fax`,
        `email`, `email`, `submittime`, `submittime`, `versionnum`, `versionnum`, `barcodepath`, `barcodepath`,
        `dealnum`, `dealnum`, `createtime`, `createtime`, `state`, `state`, `approvaflowid`, `approvaflowid`,
        `approvalsid`, `approvalsid`, `recycler`, `recycler`, `chus`, `chus`, `unitid`, `unitid`,
        `unitname`, `unitname`, `recommid`, `recommid`, `idnumber`, `idnumber`;
END//

DELIMITER ;

DELIMITER //

-- Pre-evaluation expiry: the projects of the unit (projectapply.UnitName contains unitname; empty: every unit) submitted more than daycount days ago that still have no form review (no formreview row).
DROP PROCEDURE IF EXISTS `project_expired`//
CREATE PROCEDURE `project_expired`(IN `unitname` VARCHAR(200), IN `daycount` INT)
BEGIN
    SELECT `p`.* FROM `projectapply` AS `p`
    WHERE (COALESCE(`unitname`, '') = '' OR LOCATE(`unitname`, `p`.`UnitName`) > 0)
      AND `p`.`SubmitTime` < NOW() - INTERVAL COALESCE(`daycount`, 0) DAY
      AND NOT EXISTS (SELECT 1 FROM `formreview` AS `f` WHERE `f`.`ProjectID` = `p`.`ProjectID`)
    ORDER BY `p`.`ProjectID`;
END//

-- Repeated projects: the other projects (projectapply rows, all but projectID) whose responsible person (ProjectResponser) is pjectuser.
DROP PROCEDURE IF EXISTS `project_repeat`//
CREATE PROCEDURE `project_repeat`(IN `pjectuser` VARCHAR(50), IN `projectID` INT)
BEGIN
    SELECT `p`.* FROM `projectapply` AS `p`
    WHERE `p`.`ProjectResponser` = `pjectuser`
      AND (`projectID` IS NULL OR `p`.`ProjectID` <> `projectID`)
    ORDER BY `p`.`ProjectID`;
END//

-- Projects in research: the projects whose responsible person (ProjectResponser) is one of the three names, submitted within the last daycount days (NULL: any time).
DROP PROCEDURE IF EXISTS `project_inresearch`//
CREATE PROCEDURE `project_inresearch`(IN `pjectuser` VARCHAR(50), IN `pjectuser2` VARCHAR(50), IN `pjectuser3` VARCHAR(50), IN `daycount` INT)
BEGIN
    SELECT `p`.* FROM `projectapply` AS `p`
    WHERE `p`.`ProjectResponser` <> ''
      AND `p`.`ProjectResponser` IN (`pjectuser`, `pjectuser2`, `pjectuser3`)
      AND (`daycount` IS NULL OR `p`.`SubmitTime` >= NOW() - INTERVAL `daycount` DAY)
    ORDER BY `p`.`ProjectID`;
END//

-- An old project: the projectapply row whose ProjectID is id (one of those project_repeat lists).
DROP PROCEDURE IF EXISTS `project_old_get`//
CREATE PROCEDURE `project_old_get`(IN `id` INT)
BEGIN
    SELECT `p`.* FROM `projectapply` AS `p` WHERE `p`.`ProjectID` = `id`;
END//

-- Summary by project type: one row per PlanType (plantype given: that type only) with ProjectCount, its projects, and ReviewedCount, those with a form review (formreview row).
DROP PROCEDURE IF EXISTS `GetFormReview_Report`//
CREATE PROCEDURE `GetFormReview_Report`(IN `plantype` VARCHAR(100))
BEGIN
    SELECT `p`.`PlanType`, COUNT(*) AS `ProjectCount`,
        COUNT(CASE WHEN EXISTS (SELECT 1 FROM `formreview` AS `f` WHERE `f`.`ProjectID` = `p`.`ProjectID`) THEN 1 END) AS `ReviewedCount`
    FROM `projectapply` AS `p`
    WHERE COALESCE(`plantype`, '') = '' OR `p`.`PlanType` = `plantype`
    GROUP BY `p`.`PlanType`
    ORDER BY `p`.`PlanType`;
END//

-- List by project type: the projects of PlanType plantype (empty: every type), each with FormID and FormState of its latest form review (NULL when none).
DROP PROCEDURE IF EXISTS `Get_ProjectInfoList`//
CREATE PROCEDURE `Get_ProjectInfoList`(IN `plantype` VARCHAR(100))
BEGIN
    SELECT `p`.*, `f`.`FormID`, `f`.`FormState`
    FROM `projectapply` AS `p`
    LEFT JOIN `formreview` AS `f`
        ON `f`.`FormID` = (SELECT MAX(`r`.`FormID`) FROM `formreview` AS `r` WHERE `r`.`ProjectID` = `p`.`ProjectID`)
    WHERE COALESCE(`plantype`, '') = '' OR `p`.`PlanType` = `plantype`
    ORDER BY `p`.`ProjectID`;
END//

-- Project recommendation summary: one row per recommending body (a unitinfo row named as RecommID by a project; UnitInfoID > 0: that one; UnitName contained), ProjectCount its recommended projects passing Progress (> 0: projectapply.Progress equals it), paper (> 0: paper copies recorded in CopyNum) and formview (> 0: a formreview row); docount = 1: the row count.
DROP PROCEDURE IF EXISTS `getprjectbyRecommunitReport`//
CREATE PROCEDURE `getprjectbyRecommunitReport`(IN `UnitName` VARCHAR(200), IN `UnitInfoID` INT, IN `Progress` INT, IN `paper` INT, IN `formview` INT,
    IN `pageindex` INT, IN `pagesize` INT, IN `orderby` VARCHAR(4000), IN `desc` INT, IN `docount` INT)
BEGIN
    DECLARE order_page VARCHAR(4200) DEFAULT order_and_page(`orderby`, 'UnitInfoID', `desc`, `pageindex`, `pagesize`);
    DECLARE v_unit INT DEFAULT IF(`UnitInfoID` > 0, `UnitInfoID`, NULL);
    DECLARE v_name VARCHAR(200) DEFAULT NULLIF(`UnitName`, '');
    DECLARE v_progress VARCHAR(20) DEFAULT IF(`Progress` > 0, `Progress`, NULL);
    DECLARE v_paper INT DEFAULT COALESCE(`paper` > 0, 0);
    DECLARE v_formview INT DEFAULT COALESCE(`formview` > 0, 0);
    DECLARE matched TEXT DEFAULT CONCAT(
        'SELECT `a`.`ProjectID`, `a`.`RecommID`, COALESCE((? IS NULL OR `a`.`Progress` = ?)',
        ' AND (? = 0 OR COALESCE(`a`.`CopyNum`, '''') NOT IN ('''', ''0''))',
        ' AND (? = 0 OR EXISTS (SELECT 1 FROM `formreview` AS `f` WHERE `f`.`ProjectID` = `a`.`ProjectID`)), 0) AS `Matched` FROM `projectapply` AS `a`');
    DECLARE report TEXT DEFAULT CONCAT(
        'SELECT `u`.`UnitInfoID`, `u`.`UnitName`, COUNT(CASE WHEN `p`.`Matched` THEN 1 END) AS `ProjectCount`',
        ' FROM `unitinfo` AS `u` JOIN (', matched, ') AS `p` ON `p`.`RecommID` = `u`.`UnitInfoID`',
        ' WHERE (? IS NULL OR `u`.`UnitInfoID` = ?) AND (? IS NULL OR LOCATE(?, `u`.`UnitName`) > 0)',
        ' GROUP BY `u`.`UnitInfoID`, `u`.`UnitName`');
    IF `docount` = 1 THEN
        EXECUTE IMMEDIATE CONCAT('SELECT COUNT(*) FROM (', report, ') AS `r`')
            USING v_progress, v_progress, v_paper, v_formview, v_unit, v_unit, v_name, v_name;
    ELSE
        EXECUTE IMMEDIATE CONCAT('SELECT * FROM (', report, ') AS `r`', order_page)
            USING v_progress, v_progress, v_paper, v_formview, v_unit, v_unit, v_name, v_name;
    END IF;
END//

-- Recommending body's recommendations in detail (no table holds its annual quota): the projects (with RecommUnitName) recommended by RecommID (> 0; else by any body), of PlanType plantype (empty: any), passing Progress, paper, formview as in getprjectbyRecommunitReport and the SQL condition sqlstrcondition over these columns; docount = 1: the count.
DROP PROCEDURE IF EXISTS `getprjectbyRecommunitList`//
CREATE PROCEDURE `getprjectbyRecommunitList`(IN `RecommID` INT, IN `plantype` VARCHAR(100), IN `Progress` INT, IN `paper` INT, IN `formview` INT,
    IN `sqlstrcondition` VARCHAR(2000), IN `pageindex` INT, IN `pagesize` INT, IN `orderby` VARCHAR(4000), IN `desc` INT, IN `docount` INT)
BEGIN
    DECLARE order_page VARCHAR(4200) DEFAULT order_and_page(`orderby`, 'ProjectID', `desc`, `pageindex`, `pagesize`);
    DECLARE v_recomm INT DEFAULT IF(`RecommID` > 0, `RecommID`, NULL);
    DECLARE v_plantype VARCHAR(100) DEFAULT NULLIF(`plantype`, '');
    DECLARE v_progress VARCHAR(20) DEFAULT IF(`Progress` > 0, `Progress`, NULL);
    DECLARE v_paper INT DEFAULT COALESCE(`paper` > 0, 0);
    DECLARE v_formview INT DEFAULT COALESCE(`formview` > 0, 0);
    DECLARE list TEXT DEFAULT CONCAT(
        'SELECT * FROM (SELECT `p`.*, `u`.`UnitName` AS `RecommUnitName`',
        ' FROM `projectapply` AS `p` JOIN `unitinfo` AS `u` ON `u`.`UnitInfoID` = `p`.`RecommID`',
        ' WHERE (? IS NULL OR `p`.`RecommID` = ?) AND (? IS NULL OR `p`.`PlanType` = ?) AND (? IS NULL OR `p`.`Progress` = ?)',
        ' AND (? = 0 OR COALESCE(`p`.`CopyNum`, '''') NOT IN ('''', ''0''))',
        ' AND (? = 0 OR EXISTS (SELECT 1 FROM `formreview` AS `f` WHERE `f`.`ProjectID` = `p`.`ProjectID`))) AS `r`',
        IF(COALESCE(`sqlstrcondition`, '') = '', '', CONCAT(' WHERE (', `sqlstrcondition`, ')')));
    IF `docount` = 1 THEN
        EXECUTE IMMEDIATE CONCAT('SELECT COUNT(*) FROM (', list, ') AS `c`')
            USING v_recomm, v_recomm, v_plantype, v_plantype, v_progress, v_progress, v_paper, v_formview;
    ELSE
        EXECUTE IMMEDIATE CONCAT(list, order_page)
            USING v_recomm, v_recomm, v_plantype, v_plantype, v_progress, v_progress, v_paper, v_formview;
    END IF;
END//

-- Shortlisting statistics: one row per recommending body as in getprjectbyRecommunitReport, ProjectCount its recommended projects passing Progress, paper, formview and JoinCount those of them shortlisted (a prechoose row with IsPass '1'); docount = 1: the row count.
DROP PROCEDURE IF EXISTS `getRecommJoinReport`//
CREATE PROCEDURE `getRecommJoinReport`(IN `UnitName` VARCHAR(200), IN `UnitInfoID` INT, IN `Progress` INT, IN `paper` INT, IN `formview` INT,
    IN `pageindex` INT, IN `pagesize` INT, IN `orderby` VARCHAR(4000), IN `desc` INT, IN `docount` INT)
BEGIN
    DECLARE order_page VARCHAR(4200) DEFAULT order_and_page(`orderby`, 'UnitInfoID', `desc`, `pageindex`, `pagesize`);
    DECLARE v_unit INT DEFAULT IF(`UnitInfoID` > 0, `UnitInfoID`, NULL);
    DECLARE v_name VARCHAR(200) DEFAULT NULLIF(`UnitName`, '');
    DECLARE v_progress VARCHAR(20) DEFAULT IF(`Progress` > 0, `Progress`, NULL);
    DECLARE v_paper INT DEFAULT COALESCE(`paper` > 0, 0);
    DECLARE v_formview INT DEFAULT COALESCE(`formview` > 0, 0);
    DECLARE matched TEXT DEFAULT CONCAT(
        'SELECT `a`.`ProjectID`, `a`.`RecommID`, COALESCE((? IS NULL OR `a`.`Progress` = ?)',
        ' AND (? = 0 OR COALESCE(`a`.`CopyNum`, '''') NOT IN ('''', ''0''))',
        ' AND (? = 0 OR EXISTS (SELECT 1 FROM `formreview` AS `f` WHERE `f`.`ProjectID` = `a`.`ProjectID`)), 0) AS `Matched` FROM `projectapply` AS `a`');
    DECLARE report TEXT DEFAULT CONCAT(
        'SELECT `u`.`UnitInfoID`, `u`.`UnitName`, COUNT(CASE WHEN `p`.`Matched` THEN 1 END) AS `ProjectCount`,',
        ' COUNT(CASE WHEN `p`.`Matched` AND EXISTS (SELECT 1 FROM `prechoose` AS `c` WHERE `c`.`ProjectID` = `p`.`ProjectID` AND `c`.`IsPass` = ''1'') THEN 1 END) AS `JoinCount`',
        ' FROM `unitinfo` AS `u` JOIN (', matched, ') AS `p` ON `p`.`RecommID` = `u`.`UnitInfoID`',
        ' WHERE (? IS NULL OR `u`.`UnitInfoID` = ?) AND (? IS NULL OR LOCATE(?, `u`.`UnitName`) > 0)',
        ' GROUP BY `u`.`UnitInfoID`, `u`.`UnitName`');
    IF `docount` = 1 THEN
        EXECUTE IMMEDIATE CONCAT('SELECT COUNT(*) FROM (', report, ') AS `r`')
            USING v_progress, v_progress, v_paper, v_formview, v_unit, v_unit, v_name, v_name;
    ELSE
        EXECUTE IMMEDIATE CONCAT('SELECT * FROM (', report, ') AS `r`', order_page)
            USING v_progress, v_progress, v_paper, v_formview, v_unit, v_unit, v_name, v_name;
    END IF;
END//

-- Shortlisting list: the recommended projects (with RecommUnitName and Shortlisted, 1 when a prechoose row has IsPass '1') of the recommending bodies whose UnitName contains UnitName; type > 0: the shortlisted ones only; Progress, paper, formview as in getprjectbyRecommunitReport; sqlstrcondition an SQL condition over these columns; docount = 1: the count.
DROP PROCEDURE IF EXISTS `getRecommJoinPjeList`//
CREATE PROCEDURE `getRecommJoinPjeList`(IN `type` INT, IN `UnitName` VARCHAR(200), IN `Progress` INT, IN `paper` INT, IN `formview` INT,
    IN `sqlstrcondition` VARCHAR(2000), IN `pageindex` INT, IN `pagesize` INT, IN `orderby` VARCHAR(4000), IN `desc` INT, IN `docount` INT)
BEGIN
    DECLARE order_page VARCHAR(4200) DEFAULT order_and_page(`orderby`, 'ProjectID', `desc`, `pageindex`, `pagesize`);
    DECLARE v_type INT DEFAULT COALESCE(`type` > 0, 0);
    DECLARE v_name VARCHAR(200) DEFAULT NULLIF(`UnitName`, '');
    DECLARE v_progress VARCHAR(20) DEFAULT IF(`Progress` > 0, `Progress`, NULL);
    DECLARE v_paper INT DEFAULT COALESCE(`paper` > 0, 0);
    DECLARE v_formview INT DEFAULT COALESCE(`formview` > 0, 0);
    DECLARE list TEXT DEFAULT CONCAT(
        'SELECT * FROM (SELECT `p`.*, `u`.`UnitName` AS `RecommUnitName`,',
        ' EXISTS (SELECT 1 FROM `prechoose` AS `c` WHERE `c`.`ProjectID` = `p`.`ProjectID` AND `c`.`IsPass` = ''1'') AS `Shortlisted`',
        ' FROM `projectapply` AS `p` JOIN `unitinfo` AS `u` ON `u`.`UnitInfoID` = `p`.`RecommID`',
        ' WHERE (? IS NULL OR LOCATE(?, `u`.`UnitName`) > 0) AND (? IS NULL OR `p`.`Progress` = ?)',
        ' AND (? = 0 OR COALESCE(`p`.`CopyNum`, '''') NOT IN ('''', ''0''))',
        ' AND (? = 0 OR EXISTS (SELECT 1 FROM `formreview` AS `f` WHERE `f`.`ProjectID` = `p`.`ProjectID`))) AS `r`',
        ' WHERE (? = 0 OR `Shortlisted` = 1)',
        IF(COALESCE(`sqlstrcondition`, '') = '', '', CONCAT(' AND (', `sqlstrcondition`, ')')));
    IF `docount` = 1 THEN
        EXECUTE IMMEDIATE CONCAT('SELECT COUNT(*) FROM (', list, ') AS `c`')
            USING v_name, v_name, v_progress, v_progress, v_paper, v_formview, v_type;
    ELSE
        EXECUTE IMMEDIATE CONCAT(list, order_page)
            USING v_name, v_name, v_progress, v_progress, v_paper, v_formview, v_type;
    END IF;
END//

-- Every code of the type: the codemaster rows whose CodeType is codetype, by CodeKey.
DROP PROCEDURE IF EXISTS `codemaster_getbytype`//
CREATE PROCEDURE `codemaster_getbytype`(IN `codetype` VARCHAR(50))
BEGIN
    SELECT `c`.* FROM `codemaster` AS `c` WHERE `c`.`CodeType` = `codetype` ORDER BY `c`.`CodeKey`;
END//

DELIMITER ;

DELIMITER //

-- users_getbyusername: the row of the user of that name.
DROP PROCEDURE IF EXISTS `users_getbyusername`//
CREATE PROCEDURE `users_getbyusername`(IN `username` VARCHAR(20))
BEGIN
    SELECT * FROM `users` WHERE `users`.`UserName` = `username`;
END//

-- users_login: records the sign-in on the user's row: last login time now, the login IP, attempts back to 0.
DROP PROCEDURE IF EXISTS `users_login`//
CREATE PROCEDURE `users_login`(IN `username` VARCHAR(20), IN `loginip` VARCHAR(50))
BEGIN
    UPDATE `users` SET `users`.`LastLoginTime` = NOW(), `users`.`LoginIP` = `loginip`, `users`.`LoginAttempt` = 0
    WHERE `users`.`UserName` = `username`;
END//

-- users_logout: records the sign-out on the user's row: no login IP is held for the user any more.
DROP PROCEDURE IF EXISTS `users_logout`//
CREATE PROCEDURE `users_logout`(IN `username` VARCHAR(20))
BEGIN
    UPDATE `users` SET `users`.`LoginIP` = NULL WHERE `users`.`UserName` = `username`;
END//

-- users_search_by_project_unit_info_id: the users (exact filter as users_search) that a projectuser row
-- joins to the project unit unitinfoid; docount = 1: their count.
DROP PROCEDURE IF EXISTS `users_search_by_project_unit_info_id`//
CREATE PROCEDURE `users_search_by_project_unit_info_id`(IN `UserID` int(11), IN `UserName` text, IN `Password` text, IN `Type` text, IN `RoleID` int(11), IN `IsActive` text, IN `IsApprove` text, IN `LastLoginTime` datetime, IN `LoginIP` text, IN `CreateTime` datetime, IN `LoginAttempt` int(11), IN `LoginAttempTime` datetime, IN `Email` text, IN `RealName` text, IN `Skin` int(11), IN `ServerAddress` text,
    IN `unitinfoid` INT, IN `pageindex` INT, IN `pagesize` INT, IN `orderby` VARCHAR(4000), IN `desc` INT, IN `docount` INT, IN `userrole` VARCHAR(4000))
BEGIN
    DECLARE order_page VARCHAR(4200) DEFAULT order_and_page(`orderby`, 'UserID', `desc`, `pageindex`, `pagesize`);
    IF `docount` = 1 THEN
        EXECUTE IMMEDIATE 'SELECT COUNT(*) FROM `users` WHERE (? IS NULL OR `UserID` = ?) AND (? IS NULL OR `UserName` = ?) AND (? IS NULL OR `Password` = ?) AND (? IS NULL OR `Type` = ?) AND (? IS NULL OR `RoleID` = ?) AND (? IS NULL OR `IsActive` = ?) AND (? IS NULL OR `IsApprove` = ?) AND (? IS NULL OR `LastLoginTime` = ?) AND (? IS NULL OR `LoginIP` = ?) AND (? IS NULL OR `CreateTime` = ?) AND (? IS NULL OR `LoginAttempt` = ?) AND (? IS NULL OR `LoginAttempTime` = ?) AND (? IS NULL OR `Email` = ?) AND (? IS NULL OR `RealName` = ?) AND (? IS NULL OR `Skin` = ?) AND (? IS NULL OR `ServerAddress` = ?) AND EXISTS (SELECT 1 FROM `projectuser` AS `p` WHERE `p`.`UserID` = `users`.`UserID` AND `p`.`UnitInfoID` = ?)'
            USING `UserID`, `UserID`, `UserName`, `UserName`, `Password`, `Password`, `Type`, `Type`, `RoleID`, `RoleID`, `IsActive`, `IsActive`, `IsApprove`, `IsApprove`, `LastLoginTime`, `LastLoginTime`, `LoginIP`, `LoginIP`, `CreateTime`, `CreateTime`, `LoginAttempt`, `LoginAttempt`, `LoginAttempTime`, `LoginAttempTime`, `Email`, `Email`, `RealName`, `RealName`, `Skin`, `Skin`, `ServerAddress`, `ServerAddress`, `unitinfoid`;
    ELSE
        EXECUTE IMMEDIATE CONCAT('SELECT * FROM `users` WHERE (? IS NULL OR `UserID` = ?) AND (? IS NULL OR `UserName` = ?) AND (? IS NULL OR `Password` = ?) AND (? IS NULL OR `Type` = ?) AND (? IS NULL OR `RoleID` = ?) AND (? IS NULL OR `IsActive` = ?) AND (? IS NULL OR `IsApprove` = ?) AND (? IS NULL OR `LastLoginTime` = ?) AND (? IS NULL OR `LoginIP` = ?) AND (? IS NULL OR `CreateTime` = ?) AND (? IS NULL OR `LoginAttempt` = ?) AND (? IS NULL OR `LoginAttempTime` = ?) AND (? IS NULL OR `Email` = ?) AND (? IS NULL OR `RealName` = ?) AND (? IS NULL OR `Skin` = ?) AND (? IS NULL OR `ServerAddress` = ?) AND EXISTS (SELECT 1 FROM `projectuser` AS `p` WHERE `p`.`UserID` = `users`.`UserID` AND `p`.`UnitInfoID` = ?)', order_page)
            USING `UserID`, `UserID`, `UserName`, `UserName`, `Password`, `Password`, `Type`, `Type`, `RoleID`, `RoleID`, `IsActive`, `IsActive`, `IsApprove`, `IsApprove`, `LastLoginTime`, `LastLoginTime`, `LoginIP`, `LoginIP`, `CreateTime`, `CreateTime`, `LoginAttempt`, `LoginAttempt`, `LoginAttempTime`, `LoginAttempTime`, `Email`, `Email`, `RealName`, `RealName`, `Skin`, `Skin`, `ServerAddress`, `ServerAddress`, `unitinfoid`;
    END IF;
END//

DELIMITER ;
