CREATE TABLE Admin
(
    Name varchar(10) NOT NULL,
    Password varchar(100) NOT NULL
);
