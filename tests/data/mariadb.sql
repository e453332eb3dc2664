CREATE TABLE customer (id int PRIMARY KEY, name varchar(50) NOT NULL, city varchar(40), created date DEFAULT '2000-01-01');
CREATE INDEX ix_customer_name ON customer (name);
CREATE TABLE audit_log (id int AUTO_INCREMENT PRIMARY KEY, customer_id int, note text);
INSERT INTO customer (id, name, city) VALUES (1, 'Ada', 'London'), (2, 'Linus', 'Helsinki'), (3, 'Grace', NULL);
CREATE VIEW customer_city AS SELECT id, name, city FROM customer WHERE city IS NOT NULL;
CREATE FUNCTION customer_count(min_id int) RETURNS int READS SQL DATA RETURN (SELECT count(*) FROM customer WHERE id >= min_id);
CREATE PROCEDURE add_customer(new_id int, new_name varchar(50)) INSERT INTO customer (id, name) VALUES (new_id, new_name);
CREATE TRIGGER tr_customer_insert AFTER INSERT ON customer FOR EACH ROW INSERT INTO audit_log (customer_id, note) VALUES (NEW.id, 'insert');
CREATE TABLE note (id int PRIMARY KEY, body varchar(200) NOT NULL DEFAULT 'none', added date);
