CREATE TABLE customer (id integer PRIMARY KEY, name varchar(50) NOT NULL, city varchar(40), created date DEFAULT CURRENT_DATE);
CREATE INDEX ix_customer_name ON customer (name);
CREATE TABLE audit_log (id integer PRIMARY KEY AUTOINCREMENT, customer_id integer, note text);
INSERT INTO customer (id, name, city) VALUES (1, 'Ada', 'London'), (2, 'Linus', 'Helsinki'), (3, 'Grace', NULL);
CREATE VIEW customer_city AS SELECT id, name, city FROM customer WHERE city IS NOT NULL;
CREATE TRIGGER tr_customer_insert AFTER INSERT ON customer BEGIN INSERT INTO audit_log (customer_id, note) VALUES (NEW.id, 'insert'); END;
