-- Stand-in for the workflow engine (the BPM server), which cannot be had here: the table in which
-- stubs/WorkflowEngine.cs keeps the engine's process tasks, in the business database.
CREATE TABLE IF NOT EXISTS EngineTasks (
    TaskId VARCHAR(50) NOT NULL PRIMARY KEY,
    ProcessId VARCHAR(50) NOT NULL,
    StepLabel VARCHAR(50) NOT NULL,
    UserName VARCHAR(100) NOT NULL, -- who holds the task: Domain\LoginName
    NextStepUsers VARCHAR(1000) NOT NULL DEFAULT '', -- the next step's users, separated by ;
    Status VARCHAR(20) NOT NULL DEFAULT 'Open', -- Open or Completed
    -- what completing the task recorded
    Opinion VARCHAR(20),
    Comments VARCHAR(1000),
    AssignedUsers VARCHAR(1000),
    DOA_DaYuDengYu DECIMAL(18, 2),
    DOA_XiaoYu DECIMAL(18, 2),
    CompletedDate DATETIME
);
