PROCEDURE "CT_WMS_CodeGenerator" (IN TableName NVARCHAR(50), IN CodeLength INTEGER)
LANGUAGE SQLSCRIPT
AS
BEGIN
    DECLARE NewCode NVARCHAR(50);
    SELECT LPAD(TO_NVARCHAR(TO_BIGINT("U_LastCode") + 1), :CodeLength, CHAR(48)) INTO NewCode FROM "@CT_WMS_OCGN" WHERE "U_Table" = :TableName;
    UPDATE "@CT_WMS_OCGN" SET "U_LastCode" = :NewCode WHERE "U_Table" = :TableName;
    SELECT :NewCode AS "Code" FROM DUMMY;
END;
