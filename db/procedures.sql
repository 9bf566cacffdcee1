-- Prints the six common procedures of every table of the database: run it as
--   mariadb -N -r DB < db/procedures.sql | mariadb DB
-- Each procedure takes the table's columns as parameters, named as the columns (case ignored).
--   _insert    inserts the row (a NULL key takes the next number) and returns the new key;
--              a table whose key is text returns nothing, as its caller gives the key
--   _update    updates the row of the key; a NULL parameter leaves its column as it is
--   _delete    deletes the row of the key
--   _getbyid   returns the row of the key
--   _search    the rows whose columns equal every non-NULL parameter; docount = 1 returns the count;
--              else ordered by orderby (the key when empty), descending when desc = 1, and the
--              1-based page pageindex of pagesize rows (0 or less in either: every row)
--   _fuzzysearch  as _search, but a text column matches when it contains the parameter
SET SESSION group_concat_max_len = 1048576;

SELECT 'DELIMITER //';

-- order_and_page: the ORDER BY (and LIMIT) clause of a search, for these procedures and those of custom.sql
SELECT CONCAT(
    'DROP FUNCTION IF EXISTS `order_and_page`//\n',
    'CREATE FUNCTION `order_and_page`(`orderby` VARCHAR(4000), `keycolumn` VARCHAR(64), `descending` INT,\n',
    '    `pageindex` INT, `pagesize` INT) RETURNS VARCHAR(4200) DETERMINISTIC\nBEGIN\n',
    '    DECLARE order_list VARCHAR(4000) DEFAULT IF(COALESCE(`orderby`, '''') = '''', CONCAT(''`'', `keycolumn`, ''`''), `orderby`);\n',
    '    IF `descending` = 1 THEN\n',
    '        SET order_list = CONCAT(REPLACE(order_list, '','', '' DESC,''), '' DESC'');\n',
    '    END IF;\n',
    '    RETURN CONCAT('' ORDER BY '', order_list,\n',
    '        IF(`pageindex` > 0 AND `pagesize` > 0, CONCAT('' LIMIT '', `pagesize`, '' OFFSET '', (`pageindex` - 1) * `pagesize`), ''''));\n',
    'END//');

SELECT CONCAT(
    'DROP PROCEDURE IF EXISTS `', t, '_insert`//\n',
    'CREATE PROCEDURE `', t, '_insert`(', params, ')\nBEGIN\n',
    '    INSERT INTO `', t, '` (', cols, ') VALUES (', cols, ');\n',
    IF(kdata IN ('char', 'varchar', 'text'), '', CONCAT('    SELECT COALESCE(`', k, '`, LAST_INSERT_ID());\n')), 'END//\n',

    'DROP PROCEDURE IF EXISTS `', t, '_update`//\n',
    'CREATE PROCEDURE `', t, '_update`(', params, ')\nBEGIN\n',
    '    UPDATE `', t, '` SET ', sets, ' WHERE `', t, '`.`', k, '` = `', k, '`;\nEND//\n',

    'DROP PROCEDURE IF EXISTS `', t, '_delete`//\n',
    'CREATE PROCEDURE `', t, '_delete`(IN `', k, '` ', ktype, ')\nBEGIN\n',
    '    DELETE FROM `', t, '` WHERE `', t, '`.`', k, '` = `', k, '`;\nEND//\n',

    'DROP PROCEDURE IF EXISTS `', t, '_getbyid`//\n',
    'CREATE PROCEDURE `', t, '_getbyid`(IN `', k, '` ', ktype, ')\nBEGIN\n',
    '    SELECT * FROM `', t, '` WHERE `', t, '`.`', k, '` = `', k, '`;\nEND//\n',

    'DROP PROCEDURE IF EXISTS `', t, '_search`//\n',
    'CREATE PROCEDURE `', t, '_search`(', params, paging, ')\nBEGIN\n', REPLACE(body, '{where}', exact), 'END//\n',

    'DROP PROCEDURE IF EXISTS `', t, '_fuzzysearch`//\n',
    'CREATE PROCEDURE `', t, '_fuzzysearch`(', params, paging, ')\nBEGIN\n', REPLACE(body, '{where}', fuzzy), 'END//')
FROM (
    SELECT t, k, ktype, kdata, params, cols, sets, exact, fuzzy, args,
        ', IN `pageindex` INT, IN `pagesize` INT, IN `orderby` VARCHAR(4000), IN `desc` INT, IN `docount` INT, IN `userrole` VARCHAR(4000)' AS paging,
        REPLACE(CONCAT(
            '    DECLARE order_page VARCHAR(4200) DEFAULT order_and_page(`orderby`, ''', k, ''', `desc`, `pageindex`, `pagesize`);\n',
            '    IF `docount` = 1 THEN\n',
            '        EXECUTE IMMEDIATE ''SELECT COUNT(*) FROM `', t, '` WHERE {where}'' USING {args};\n',
            '    ELSE\n',
            '        EXECUTE IMMEDIATE CONCAT(''SELECT * FROM `', t, '` WHERE {where}'', order_page)\n',
            '            USING {args};\n',
            '    END IF;\n'), '{args}', args) AS body
    FROM (
        SELECT TABLE_NAME AS t,
            MAX(IF(ORDINAL_POSITION = 1, COLUMN_NAME, NULL)) AS k,
            MAX(IF(ORDINAL_POSITION = 1, COLUMN_TYPE, NULL)) AS ktype,
            MAX(IF(ORDINAL_POSITION = 1, DATA_TYPE, NULL)) AS kdata,
            GROUP_CONCAT(CONCAT('IN `', COLUMN_NAME, '` ', COLUMN_TYPE) ORDER BY ORDINAL_POSITION SEPARATOR ', ') AS params,
            GROUP_CONCAT(CONCAT('`', COLUMN_NAME, '`') ORDER BY ORDINAL_POSITION SEPARATOR ', ') AS cols,
            GROUP_CONCAT(IF(ORDINAL_POSITION = 1, NULL,
                CONCAT('`', TABLE_NAME, '`.`', COLUMN_NAME, '` = COALESCE(`', COLUMN_NAME, '`, `', TABLE_NAME, '`.`', COLUMN_NAME, '`)'))
                ORDER BY ORDINAL_POSITION SEPARATOR ', ') AS sets,
            GROUP_CONCAT(CONCAT('(? IS NULL OR `', COLUMN_NAME, '` = ?)') ORDER BY ORDINAL_POSITION SEPARATOR ' AND ') AS exact,
            GROUP_CONCAT(IF(DATA_TYPE IN ('text', 'varchar'),
                CONCAT('(? IS NULL OR LOCATE(?, `', COLUMN_NAME, '`) > 0)'),
                CONCAT('(? IS NULL OR `', COLUMN_NAME, '` = ?)')) ORDER BY ORDINAL_POSITION SEPARATOR ' AND ') AS fuzzy,
            GROUP_CONCAT(CONCAT('`', COLUMN_NAME, '`, `', COLUMN_NAME, '`') ORDER BY ORDINAL_POSITION SEPARATOR ', ') AS args
        FROM information_schema.COLUMNS
        WHERE TABLE_SCHEMA = DATABASE()
        GROUP BY TABLE_NAME
    ) AS columns_of_table
) AS parts_of_table
ORDER BY t;

SELECT 'DELIMITER ;';
