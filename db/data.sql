-- Starting data: the areas ('Admin' is the administrators' area, left out of Registro's list),
-- the access types of documents, and a few employees of the company (one of them 'de baja').
insert into Cat_Areas (TxtArea) values ('Admin'), ('Calidad'), ('Produccion'), ('Ventas'), ('Recursos Humanos');
insert into Cat_TipoAccesos (Tipo) values ('Consulta'), ('Descarga');
insert into Personal (Personal, Nombre, Estatus) values
    ('1001', 'Ana Torres', 'Alta'),
    ('1002', 'Luis Mendoza', 'Alta'),
    ('1003', 'Carmen Ruiz', 'Alta'),
    ('1004', 'Jorge Salas', 'Baja');
