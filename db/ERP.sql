-- Schema of the tables the program reads, in SQL that SQL Server and PostgreSQL both take.
create table Persona (
    id bigint primary key,
    nie varchar(20),
    nombre varchar(100),
    apellido varchar(100)
);

create table Empresa (
    id bigint primary key,
    cif varchar(20),
    razonSocial varchar(200),
    nombreComercial varchar(200)
);

create table TipoContacto (
    idTipoContacto varchar(10) primary key,
    tipoContacto varchar(50),
    marcaBorrado int
);

create table Pais (
    idPais varchar(3) primary key,
    Descripcion varchar(100),
    marcaBorrado int
);

create table EntidadBancaria (
    idEntidadBancaria varchar(4) primary key,
    nombreEntidad varchar(100),
    marcaBorrado int
);
