-- SGCDigital database, on PostgreSQL standing in for SQL Server.
-- Each stored procedure that the business layer calls with "exec" is a function of the same name
-- returning its result set (see stubs/ClsConexionBD).

create table Cat_Areas (Id_Area serial primary key, TxtArea varchar(100) not null);
create table Cat_ListaMaestra (IdLista serial primary key, Nombre varchar(200) not null, Ruta varchar(500), Estado varchar(20) not null default 'Activo');
-- Which groups of the master list each area sees
create table Ctrl_Lista (Id_Area int not null references Cat_Areas, IdLista int not null references Cat_ListaMaestra, primary key (Id_Area, IdLista));
create table Cat_TipoAccesos (Id_Acceso serial primary key, Tipo varchar(50) not null unique);
create table Ctrl_Rutas (Id_Ruta serial primary key, IdLista int not null references Cat_ListaMaestra, Ruta varchar(500) not null, NombreArchivo varchar(200) not null,
    Id_Acceso int references Cat_TipoAccesos, Orden int not null default 0, Estado varchar(20) not null default 'Activo');
-- Stands in for the employee list of the company's ERP
create table Personal (Personal varchar(20) primary key, Nombre varchar(200) not null, Estatus varchar(20) not null default 'Alta');
create table Usuarios (Usuario varchar(20) primary key references Personal, Mail varchar(200) not null, Password varchar(200) not null,
    Id_Area int not null references Cat_Areas, Token varchar(200), FechaToken timestamp);

-- Registration and sign-in
create function ValidaEmpleado_Intelisis(p_usuario varchar) returns setof Personal language sql as
$$ select * from Personal where Personal = p_usuario and Estatus <> 'Baja' $$;

create function RegistraUsuario(p_usuario varchar, p_mail varchar, p_password varchar, p_id_area int) returns int language sql as
$$ insert into Usuarios (Usuario, Mail, Password, Id_Area) values (p_usuario, p_mail, p_password, p_id_area) returning 1 $$;

create function ValidaUsuario(p_usuario varchar, p_password varchar)
returns table (Nombre varchar, Usuario varchar, Id_Area int, TxtArea varchar, TipoUsuario text) language sql as
$$ select p.Nombre, u.Usuario, u.Id_Area, a.TxtArea, case when a.TxtArea = 'Admin' then 'admin' else 'user' end
   from Usuarios u join Personal p on p.Personal = u.Usuario join Cat_Areas a on a.Id_Area = u.Id_Area
   where u.Usuario = p_usuario and u.Password = p_password $$;

-- Password recovery
create function ValidaUsuario_Recuperar_Pass(p_usuario varchar) returns table (Nombre varchar, Usuario varchar, Mail varchar) language sql as
$$ select p.Nombre, u.Usuario, u.Mail from Usuarios u join Personal p on p.Personal = u.Usuario where u.Usuario = p_usuario $$;

create function ActualizaToken(p_usuario varchar, p_token varchar) returns int language sql as
$$ update Usuarios set Token = p_token, FechaToken = now() where Usuario = p_usuario returning 1 $$;

create function ValidaToken(p_token varchar) returns table (Usuario varchar) language sql as
$$ select Usuario from Usuarios where Token = p_token and FechaToken > now() - interval '1 day' $$;

create function ReestablecerContraseña(p_token varchar, p_password varchar) returns int language sql as
$$ update Usuarios set Password = p_password, Token = null, FechaToken = null
   where Token = p_token and FechaToken > now() - interval '1 day' returning 1 $$;

-- The master list
create function SP_ObtieneAreasPrincipales(p_id_area int) returns table (IdLista int, Nombre varchar) language sql as
$$ select l.IdLista, l.Nombre from Cat_ListaMaestra l join Ctrl_Lista c on c.IdLista = l.IdLista
   where c.Id_Area = p_id_area and l.Estado = 'Activo' order by l.IdLista $$;

create function SP_ObtieneAreasAdministrador() returns table (IdLista int, Nombre varchar) language sql as
$$ select IdLista, Nombre from Cat_ListaMaestra where Estado = 'Activo' order by IdLista $$;

create function ObtenerRutasAdministrador(p_id_area int, p_id_lista int)
returns table (Id_Ruta int, NombreArchivo varchar, Ruta varchar, Tipo varchar, Orden int) language sql as
$$ select r.Id_Ruta, r.NombreArchivo, r.Ruta, t.Tipo, r.Orden from Ctrl_Rutas r left join Cat_TipoAccesos t on t.Id_Acceso = r.Id_Acceso
   where r.IdLista = p_id_lista and r.Estado = 'Activo' order by r.Orden, r.Id_Ruta $$;

create function ObtenerRutas(p_id_area int, p_id_lista int)
returns table (Id_Ruta int, NombreArchivo varchar, Ruta varchar, Tipo varchar, Orden int) language sql as
$$ select * from ObtenerRutasAdministrador(p_id_area, p_id_lista)
   where exists (select 1 from Ctrl_Lista where Id_Area = p_id_area and IdLista = p_id_lista) $$;

-- Administration
create function RegistraGrupoListaMaestra(p_nombre varchar, p_ruta varchar) returns int language sql as
$$ with g as (insert into Cat_ListaMaestra (Nombre, Ruta) values (p_nombre, p_ruta) returning IdLista),
        l as (insert into Ctrl_Lista (Id_Area, IdLista) select a.Id_Area, g.IdLista from Cat_Areas a, g)
   select IdLista from g $$;

create function ActualizaArea(p_nombre varchar, p_ruta varchar, p_id_lista int) returns int language sql as
$$ update Cat_ListaMaestra set Nombre = p_nombre, Ruta = p_ruta where IdLista = p_id_lista returning 1 $$;

create function SP_RegistraRutas(p_id_lista int, p_ruta varchar, p_nombre varchar, p_tipo varchar) returns int language sql as
$$ insert into Ctrl_Rutas (IdLista, Ruta, NombreArchivo, Id_Acceso, Orden)
   select p_id_lista, p_ruta, p_nombre, (select Id_Acceso from Cat_TipoAccesos where Tipo = p_tipo),
          coalesce((select max(Orden) from Ctrl_Rutas where IdLista = p_id_lista and Estado = 'Activo'), 0) + 1
   returning Id_Ruta $$;

create function SP_ActualizaArchivos(p_id_ruta int, p_id_lista int, p_ruta varchar, p_nombre varchar, p_tipo varchar) returns int language sql as
$$ update Ctrl_Rutas set IdLista = p_id_lista, Ruta = p_ruta, NombreArchivo = p_nombre,
          Id_Acceso = (select Id_Acceso from Cat_TipoAccesos where Tipo = p_tipo)
   where Id_Ruta = p_id_ruta returning 1 $$;

create function SP_DarDeBajaArchivos(p_id_ruta int) returns int language sql as
$$ update Ctrl_Rutas set Estado = 'Baja' where Id_Ruta = p_id_ruta returning 1 $$;
