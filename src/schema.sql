-- CM 数据库结构（MariaDB 10.11）：代码的 SQL 与后台接口读写的表和列，以及 MariaDB 缺少的 Oracle 函数。
-- 以默认 sql_mode 载入；程序的每个连接都以 sql_mode=ORACLE 执行代码中的 SQL。

CREATE TABLE t_client (
    id INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(200),
    type VARCHAR(20),
    source VARCHAR(20),
    status INT,
    feature VARCHAR(50),
    manager_name VARCHAR(100),
    settler_name VARCHAR(100),
    settlement_mode VARCHAR(20),
    credit_status INT,
    credit_limit DECIMAL(18,2),
    paydays INT,
    email VARCHAR(200),
    mobile_phone VARCHAR(50),
    telephone VARCHAR(50),
    fax VARCHAR(50),
    qq VARCHAR(50),
    wechat VARCHAR(50),
    msn VARCHAR(100),
    skype VARCHAR(100),
    country VARCHAR(100),
    province VARCHAR(100),
    city VARCHAR(100),
    address VARCHAR(500),
    print_pick INT,
    auth_id INT,
    memo VARCHAR(500),
    create_user VARCHAR(100),
    create_date DATETIME DEFAULT CURRENT_TIMESTAMP,
    modify_user VARCHAR(100),
    modify_date DATETIME
);

CREATE TABLE t_client_payment (
    id INT AUTO_INCREMENT PRIMARY KEY,
    client_id INT,
    pay_account VARCHAR(100),
    bill_type INT,
    amount DECIMAL(18,2),
    status INT
);

CREATE TABLE t_client_discount (
    id INT AUTO_INCREMENT PRIMARY KEY,
    client_id INT,
    express_model_id INT,
    discount0 DECIMAL(10,4),
    discount1 DECIMAL(10,4),
    discount2 DECIMAL(10,4),
    special_discount VARCHAR(4000),
    status INT,
    memo VARCHAR(500),
    create_user VARCHAR(100),
    create_date DATETIME DEFAULT CURRENT_TIMESTAMP,
    modify_user VARCHAR(100),
    modify_date DATETIME
);

CREATE TABLE t_express_model (
    id INT AUTO_INCREMENT PRIMARY KEY,
    code VARCHAR(50),
    name VARCHAR(200),
    express_model_group VARCHAR(100),
    service_type_id INT,
    tracking_network VARCHAR(100),
    sorting_id INT,
    price_list_id INT,
    multiple_pieces INT,
    volumetric_method INT,
    volumetric_ratio DECIMAL(18,4),
    support_site INT,
    published INT,
    position INT,
    status INT,
    memo VARCHAR(500),
    create_user VARCHAR(100),
    create_date DATETIME DEFAULT CURRENT_TIMESTAMP,
    modify_user VARCHAR(100),
    modify_date DATETIME
);

CREATE TABLE t_cache_amount (
    pay_account VARCHAR(100) PRIMARY KEY,
    amount DECIMAL(18,2),
    update_date DATETIME
);

CREATE TABLE t_client_bill (
    id INT AUTO_INCREMENT PRIMARY KEY,
    client_id INT,
    bill_amount DECIMAL(18,2),
    payment_status INT,
    status INT
);

CREATE TABLE t_client_bill_item (
    id INT AUTO_INCREMENT PRIMARY KEY,
    bill_id INT,
    waybill_num VARCHAR(100),
    amount DECIMAL(18,2)
);

CREATE TABLE t_order (
    id INT AUTO_INCREMENT PRIMARY KEY,
    waybill_num VARCHAR(100),
    client_id INT,
    total_amount DECIMAL(18,2)
);

CREATE TABLE t_order_check (
    id INT AUTO_INCREMENT PRIMARY KEY,
    type VARCHAR(100)
);

CREATE TABLE t_receipt (
    id INT AUTO_INCREMENT PRIMARY KEY,
    client_id INT,
    amount DECIMAL(18,2),
    status INT
);

CREATE TABLE t_role (
    id INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(200),
    description VARCHAR(500),
    permission TEXT,
    status INT,
    create_user VARCHAR(100),
    create_date DATETIME DEFAULT CURRENT_TIMESTAMP,
    modify_user VARCHAR(100),
    modify_date DATETIME
);

CREATE TABLE t_organization (
    id INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(200),
    alias VARCHAR(200),
    type INT,
    address VARCHAR(500),
    contact VARCHAR(100),
    phone VARCHAR(50),
    status INT,
    memo VARCHAR(500),
    create_user VARCHAR(100),
    create_date DATETIME DEFAULT CURRENT_TIMESTAMP,
    modify_user VARCHAR(100),
    modify_date DATETIME
);

CREATE TABLE t_service_provider (
    id INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(200),
    address VARCHAR(500),
    contact VARCHAR(100),
    phone VARCHAR(50),
    account VARCHAR(100),
    status INT,
    memo VARCHAR(500)
);

CREATE TABLE t_charge (
    id INT AUTO_INCREMENT PRIMARY KEY,
    type VARCHAR(100)
);

CREATE TABLE t_service_type (
    id INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(200),
    api_code VARCHAR(100),
    service_provider_id INT,
    status INT,
    memo VARCHAR(500),
    create_user VARCHAR(100),
    create_date DATETIME DEFAULT CURRENT_TIMESTAMP,
    modify_user VARCHAR(100),
    modify_date DATETIME
);

CREATE TABLE t_sorting_rule (
    id INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(200),
    description VARCHAR(500),
    rule TEXT,
    status INT,
    create_user VARCHAR(100),
    create_date DATETIME DEFAULT CURRENT_TIMESTAMP,
    modify_user VARCHAR(100),
    modify_date DATETIME
);

CREATE TABLE t_price (
    id INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(200),
    type INT,
    customs_fee DECIMAL(18,4),
    fuel_fee DECIMAL(18,4),
    discount DECIMAL(18,4),
    status INT,
    memo VARCHAR(500),
    create_user VARCHAR(100),
    create_date DATETIME DEFAULT CURRENT_TIMESTAMP,
    modify_user VARCHAR(100),
    modify_date DATETIME
);

CREATE TABLE t_currency (
    name VARCHAR(20) PRIMARY KEY,
    exchange_rate DECIMAL(18,6)
);

CREATE TABLE t_config (
    `key` VARCHAR(100) PRIMARY KEY,
    value VARCHAR(4000)
);

CREATE TABLE t_user (
    id INT AUTO_INCREMENT PRIMARY KEY,
    account VARCHAR(100),
    name VARCHAR(100),
    create_date DATETIME DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE t_des (
    id INT AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(200),
    code VARCHAR(20),
    alias VARCHAR(200),
    postcode_expression VARCHAR(500),
    phone_expression VARCHAR(500),
    status INT
);

CREATE TABLE t_tracking_config (
    id INT AUTO_INCREMENT PRIMARY KEY,
    code VARCHAR(100),
    name VARCHAR(200),
    alias VARCHAR(200),
    tracking_status INT,
    create_date DATETIME DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE t_merged_cost (
    id INT AUTO_INCREMENT PRIMARY KEY,
    mark VARCHAR(100)
);

-- 已对接 API 的服务商（/data/config/privder/api），properties 为 {参数名: 说明} 的 JSON
CREATE TABLE t_config_provider_api (
    code VARCHAR(100) PRIMARY KEY,
    name VARCHAR(200),
    type VARCHAR(100),
    properties TEXT NOT NULL
);

-- 已对接的物流轨迹网络（/data/config/tracking/network）
CREATE TABLE t_config_tracking_network (
    name VARCHAR(200) PRIMARY KEY,
    website VARCHAR(500)
);

-- Oracle 函数
CREATE FUNCTION nlssort(s VARCHAR(4000), p VARCHAR(100)) RETURNS VARBINARY(8000) DETERMINISTIC
    RETURN CONVERT(s USING gbk);

CREATE FUNCTION trunc(d DATETIME) RETURNS DATE DETERMINISTIC
    RETURN DATE(d);

CREATE FUNCTION to_date(s VARCHAR(100), f VARCHAR(100)) RETURNS DATETIME DETERMINISTIC
    RETURN STR_TO_DATE(s, REPLACE(REPLACE(REPLACE(LOWER(f), 'yyyy', '%Y'), 'mm', '%m'), 'dd', '%d'));
