-- Tables of the clinic database that SupportLibrary reads and writes.
CREATE TABLE configuration (
  ConfigurationName VARCHAR(100) NOT NULL PRIMARY KEY,
  ConfigurationValue TEXT,
  Description VARCHAR(255)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE module (
  ModuleId INT NOT NULL PRIMARY KEY,
  ModuleName VARCHAR(100)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE module_function (
  FunctionId INT NOT NULL PRIMARY KEY,
  FunctionName VARCHAR(100)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE employee (
  EmployeeId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FullName VARCHAR(100) NOT NULL,
  Picture LONGBLOB
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE patient (
  PatientId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FullName VARCHAR(100) NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE appointment (
  AppointmentId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DoctorId INT,
  PatientId INT,
  StartTime DATETIME NOT NULL,
  EndTime DATETIME NOT NULL,
  Content VARCHAR(255),
  State SMALLINT NOT NULL
) DEFAULT CHARSET=utf8mb4;
