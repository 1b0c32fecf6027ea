-- The business database's tables; their columns are the names the service reads and writes.
CREATE TABLE IF NOT EXISTS BatchApprovalTasks (
    BatchApprovalTasksId VARCHAR(50) NOT NULL PRIMARY KEY,
    CreateDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    CreateUserCode VARCHAR(50) NOT NULL DEFAULT '',
    ModifyDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifyUserCode VARCHAR(50) NOT NULL DEFAULT '',
    ProcessName VARCHAR(100) NOT NULL DEFAULT '',
    Incident INT NOT NULL,
    ProcessId VARCHAR(50) NOT NULL,
    TaskId VARCHAR(50) NOT NULL,
    ApprovalStatus INT NULL,                         -- NULL: pending; 0: submitted; 1: refused
    Domain VARCHAR(50) NOT NULL DEFAULT '',
    UserId VARCHAR(50) NOT NULL,
    UserLoginName VARCHAR(50) NOT NULL,
    UserRealName VARCHAR(100) NOT NULL DEFAULT '',
    DomainUserName VARCHAR(100) NOT NULL DEFAULT '',
    Opinion INT NOT NULL,                            -- 1: Pass; any other value: UnPass
    Comments VARCHAR(1000) NOT NULL DEFAULT '',
    BusinessId VARCHAR(50) NULL                      -- the PR's Id once submitted
);

CREATE TABLE IF NOT EXISTS LogBatchApprovalTasks (
    LogBatchApprovalTasksId VARCHAR(50) NOT NULL PRIMARY KEY,
    BatchApprovalTasksId VARCHAR(50) NOT NULL,
    CreateDate DATETIME NOT NULL,
    CreateUserCode VARCHAR(50) NOT NULL,
    ModifyDate DATETIME NOT NULL,
    ModifyUserCode VARCHAR(50) NOT NULL,
    ProcessName VARCHAR(100) NOT NULL,
    Incident INT NOT NULL,
    ProcessId VARCHAR(50) NOT NULL,
    TaskId VARCHAR(50) NOT NULL,
    ApprovalStatus INT NULL,
    Domain VARCHAR(50) NOT NULL,
    UserId VARCHAR(50) NOT NULL,
    UserLoginName VARCHAR(50) NOT NULL,
    UserRealName VARCHAR(100) NOT NULL,
    DomainUserName VARCHAR(100) NOT NULL,
    Opinion INT NOT NULL,
    Comments VARCHAR(1000) NOT NULL,
    BusinessId VARCHAR(50) NULL,
    Remark TEXT NULL                                 -- the workflow engine's refusal
);

CREATE TABLE IF NOT EXISTS PurchasingRequest (
    Id VARCHAR(50) NOT NULL PRIMARY KEY,
    CreateDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    CreateUserCode VARCHAR(50) NOT NULL DEFAULT '',
    ModifyDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifyUserCode VARCHAR(50) NOT NULL DEFAULT '',
    DelStatus INT NOT NULL DEFAULT 0,
    ProcessId VARCHAR(50) NOT NULL,
    RegionId VARCHAR(50) NOT NULL DEFAULT '',
    RegionName VARCHAR(100) NOT NULL DEFAULT '',
    RegionType VARCHAR(50) NOT NULL DEFAULT '',
    CountryId VARCHAR(50) NOT NULL DEFAULT '',
    CountryName VARCHAR(100) NOT NULL DEFAULT '',
    CountryType VARCHAR(50) NOT NULL DEFAULT '',
    PlantId VARCHAR(50) NOT NULL DEFAULT '',
    PlantName VARCHAR(100) NOT NULL DEFAULT '',
    PlantType VARCHAR(50) NOT NULL DEFAULT '',
    DepartmentId VARCHAR(50) NOT NULL DEFAULT '',
    DepartmentName VARCHAR(100) NOT NULL DEFAULT '',
    DepartmentType VARCHAR(50) NOT NULL DEFAULT '',
    LineName VARCHAR(100) NOT NULL DEFAULT '',
    -- the DOA pair of each approval step: from (DaYuDengYu) and below (XiaoYu) which amount it decides
    PR_APPresident_DOA_DaYuDengYu DECIMAL(18, 2) NOT NULL DEFAULT 0,
    PR_APPresidentr_DOA_XiaoYu DECIMAL(18, 2) NOT NULL DEFAULT 0,
    PR_APFinanceDirector_DOA_DaYuDengYu DECIMAL(18, 2) NOT NULL DEFAULT 0,
    PR_APFinanceDirector_DOA_XiaoYu DECIMAL(18, 2) NOT NULL DEFAULT 0,
    PR_CountryMD_DOA_DaYuDengYu DECIMAL(18, 2) NOT NULL DEFAULT 0,
    PR_CountryMD_DOA_XiaoYu DECIMAL(18, 2) NOT NULL DEFAULT 0,
    PR_CountryFinanceDirector_DOA_DaYuDengYu DECIMAL(18, 2) NOT NULL DEFAULT 0,
    PR_CountryFinanceDirector_DOA_XiaoYu DECIMAL(18, 2) NOT NULL DEFAULT 0,
    PR_PlantManager_DOA_DaYuDengYu DECIMAL(18, 2) NOT NULL DEFAULT 0,
    PR_PlantManager_DOA_XiaoYu DECIMAL(18, 2) NOT NULL DEFAULT 0,
    PRId VARCHAR(50) NOT NULL DEFAULT '',
    Applicant VARCHAR(100) NOT NULL DEFAULT '',
    RequestDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ApplicationDepartment VARCHAR(100) NOT NULL DEFAULT '',
    Location VARCHAR(100) NOT NULL DEFAULT '',
    PurType INT NOT NULL DEFAULT 0,
    UseDepartment VARCHAR(100) NOT NULL DEFAULT '',
    ProjectName VARCHAR(200) NOT NULL DEFAULT '',
    ARNumber VARCHAR(50) NOT NULL DEFAULT '',
    FinAccountNumber VARCHAR(50) NOT NULL DEFAULT '',
    Remark VARCHAR(1000) NOT NULL DEFAULT ''
);

-- Mails queued for delivery by another program.
CREATE TABLE IF NOT EXISTS Emailer (
    EmailerId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Operator VARCHAR(100) NOT NULL,
    MailTo VARCHAR(500) NOT NULL,
    MailCc VARCHAR(500) NOT NULL,
    MailBcc VARCHAR(500) NOT NULL,
    Subject VARCHAR(500) NOT NULL,
    Body TEXT NOT NULL,
    CreateDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
