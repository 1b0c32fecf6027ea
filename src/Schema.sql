-- The business database's tables; their columns are the names the service reads and writes.
CREATE TABLE IF NOT EXISTS BatchApprovalTasks (
    BatchApprovalTasksId VARCHAR(50) NOT NULL PRIMARY KEY,
    CreateDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    CreateUserCode VARCHAR(50),
    ModifyDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifyUserCode VARCHAR(50),
    ProcessName VARCHAR(100),
    Incident INT NOT NULL,
    ProcessId VARCHAR(50) NOT NULL,
    TaskId VARCHAR(50) NOT NULL,
    ApprovalStatus INT, -- NULL: pending; 0: submitted; 1: refused by the workflow engine
    Domain VARCHAR(50),
    UserId VARCHAR(50) NOT NULL,
    UserLoginName VARCHAR(50) NOT NULL,
    UserRealName VARCHAR(100),
    DomainUserName VARCHAR(100),
    Opinion INT NOT NULL, -- 1: Pass; any other value: UnPass
    Comments VARCHAR(1000),
    BusinessId VARCHAR(50) -- the PR's Id once submitted
);

CREATE TABLE IF NOT EXISTS LogBatchApprovalTasks (
    LogBatchApprovalTasksId VARCHAR(50) NOT NULL PRIMARY KEY,
    BatchApprovalTasksId VARCHAR(50) NOT NULL,
    CreateDate DATETIME,
    CreateUserCode VARCHAR(50),
    ModifyDate DATETIME,
    ModifyUserCode VARCHAR(50),
    ProcessName VARCHAR(100),
    Incident INT,
    ProcessId VARCHAR(50),
    TaskId VARCHAR(50),
    ApprovalStatus INT,
    Domain VARCHAR(50),
    UserId VARCHAR(50),
    UserLoginName VARCHAR(50),
    UserRealName VARCHAR(100),
    DomainUserName VARCHAR(100),
    Opinion INT,
    Comments VARCHAR(1000),
    BusinessId VARCHAR(50),
    Remark TEXT -- the workflow engine's refusal
);

CREATE TABLE IF NOT EXISTS PurchasingRequest (
    Id VARCHAR(50) NOT NULL PRIMARY KEY,
    CreateDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    CreateUserCode VARCHAR(50),
    ModifyDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ModifyUserCode VARCHAR(50),
    DelStatus INT NOT NULL DEFAULT 0,
    ProcessId VARCHAR(50) NOT NULL,
    RegionId VARCHAR(50),
    RegionName VARCHAR(100),
    RegionType VARCHAR(50),
    CountryId VARCHAR(50),
    CountryName VARCHAR(100),
    CountryType VARCHAR(50),
    PlantId VARCHAR(50),
    PlantName VARCHAR(100),
    PlantType VARCHAR(50),
    DepartmentId VARCHAR(50),
    DepartmentName VARCHAR(100),
    DepartmentType VARCHAR(50),
    LineName VARCHAR(100),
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
    PRId VARCHAR(50),
    Applicant VARCHAR(100),
    RequestDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    ApplicationDepartment VARCHAR(100),
    Location VARCHAR(100),
    PurType INT NOT NULL DEFAULT 0,
    UseDepartment VARCHAR(100),
    ProjectName VARCHAR(200),
    ARNumber VARCHAR(50),
    FinAccountNumber VARCHAR(50),
    Remark VARCHAR(1000)
);

-- Mails queued for delivery by another program.
CREATE TABLE IF NOT EXISTS Emailer (
    EmailerId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Operator VARCHAR(100),
    MailTo VARCHAR(500),
    MailCc VARCHAR(500),
    MailBcc VARCHAR(500),
    Subject VARCHAR(500),
    Body TEXT,
    CreateDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
