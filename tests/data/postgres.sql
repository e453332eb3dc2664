CREATE TABLE customer (id integer PRIMARY KEY, name varchar(50) NOT NULL, city varchar(40), created date DEFAULT CURRENT_DATE);
CREATE INDEX ix_customer_name ON customer (name);
CREATE TABLE audit_log (id serial PRIMARY KEY, customer_id integer, note text);
INSERT INTO customer (id, name, city) VALUES (1, 'Ada', 'London'), (2, 'Linus', 'Helsinki'), (3, 'Grace', NULL);
CREATE VIEW customer_city AS SELECT id, name, city FROM customer WHERE city IS NOT NULL;
CREATE FUNCTION customer_count(min_id integer) RETURNS integer LANGUAGE sql AS $$ SELECT count(*)::integer FROM customer WHERE id >= min_id $$;
CREATE PROCEDURE add_customer(new_id integer, new_name varchar) LANGUAGE sql AS $$ INSERT INTO customer (id, name) VALUES (new_id, new_name) $$;
CREATE FUNCTION log_customer() RETURNS trigger LANGUAGE plpgsql AS $$ BEGIN INSERT INTO audit_log (customer_id, note) VALUES (NEW.id, 'insert'); RETURN NEW; END $$;
CREATE TRIGGER tr_customer_insert AFTER INSERT ON customer FOR EACH ROW EXECUTE FUNCTION log_customer();
