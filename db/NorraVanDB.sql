create table News_Table (id int primary key, title nvarchar(200), content ntext, dtt datetime);
