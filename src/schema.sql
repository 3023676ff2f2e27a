-- The program's database, created when its file is new. CdbUpdate.Run creates the tag table.
create table cdbug ( id integer primary key, value nvarchar(50), isMasterColumn integer default 0);
create table hours ( id integer primary key, id_unit integer);
create table units ( id integer primary key, photo1_commit integer default 0);
create table users ( no nvarchar(50), code integer, email nvarchar(100), levels nvarchar(500));
create table logs ( date nvarchar(30), action nvarchar(2000));
create table globalupdate ( tablename nvarchar(50), columns nvarchar(500), n integer);
create table cdbversion ( tag nvarchar(50), version nvarchar(20));
