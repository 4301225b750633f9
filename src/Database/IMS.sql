-- The IMS database: its tables and the rows that a new installation needs.

CREATE TABLE generalsettings (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    passwordfrequency int,
    maxusercount int NOT NULL DEFAULT 10,
    allowcallcenter boolean NOT NULL DEFAULT true
);

CREATE TABLE profiles (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    hasagencyrecordrights boolean NOT NULL DEFAULT false,
    hasadminrights boolean NOT NULL DEFAULT false,
    hasreportrights boolean NOT NULL DEFAULT false,
    hasal3rights boolean NOT NULL DEFAULT false,
    hasappointmentrights boolean NOT NULL DEFAULT false,
    hascustomerrights boolean NOT NULL DEFAULT false,
    hasaccountingrights boolean NOT NULL DEFAULT false,
    allowcommission boolean NOT NULL DEFAULT false,
    allowedittemplates boolean NOT NULL DEFAULT false
);

CREATE TABLE users (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    loginname text NOT NULL UNIQUE,
    displayname text NOT NULL,
    password text NOT NULL DEFAULT '',
    passwordupdated timestamp NOT NULL DEFAULT now(),
    emailhostuid uuid,
    texthostuid uuid,
    useoutlookprofile boolean NOT NULL DEFAULT false,
    profileuid uuid REFERENCES profiles,
    agencies uuid[] NOT NULL DEFAULT '{}',
    defaultproduceruid uuid,
    imagepaths text,
    xanportoverride int,
    usecloudphone boolean NOT NULL DEFAULT false,
    cloudphonevendor text,
    cloudphonelogin text,
    cloudphonepassword text,
    cloudphoneextension text,
    cloudphonedirectnumber text,
    al3filter text
);

CREATE TABLE integrationaccounts (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    useruid uuid NOT NULL REFERENCES users ON DELETE CASCADE,
    integrationcode text NOT NULL
);

-- The message switchboard: signed-in clients and the messages between them.
CREATE TABLE clients (
    uid uuid PRIMARY KEY,
    useruid uuid NOT NULL,
    displayname text,
    logintime timestamp NOT NULL DEFAULT now()
);

CREATE TABLE messages (
    id bigserial PRIMARY KEY,
    senderuid uuid NOT NULL,
    code text NOT NULL,
    value text,
    created timestamp NOT NULL DEFAULT now()
);

-- The agency's book: agencies, producers, carriers, lines, customers and their policies.
CREATE TABLE agencies (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    phone text
);

CREATE TABLE producers (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    email text,
    agencyuid uuid REFERENCES agencies
);

CREATE TABLE carriers (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    phone text
);

CREATE TABLE writingcompanies (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    carrieruid uuid REFERENCES carriers
);

CREATE TABLE lines (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    code text,
    name text NOT NULL
);

CREATE TABLE customers (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    phone text,
    email text,
    address text,
    city text,
    state text,
    zip text,
    isprospect boolean NOT NULL DEFAULT false,
    agencyuid uuid REFERENCES agencies,
    produceruid uuid REFERENCES producers,
    created timestamp NOT NULL DEFAULT now()
);

CREATE TABLE policies (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    customeruid uuid NOT NULL REFERENCES customers,
    policynumber text,
    carrieruid uuid REFERENCES carriers,
    lineuid uuid REFERENCES lines,
    produceruid uuid REFERENCES producers,
    agencyuid uuid REFERENCES agencies,
    effectivedate date,
    expirationdate date,
    premium numeric(12, 2),
    isquoted boolean
);

INSERT INTO generalsettings (passwordfrequency, maxusercount, allowcallcenter) VALUES (90, 10, true);
INSERT INTO profiles VALUES ('0d5c7c1e-8f0a-4a53-9a43-2f4b1c9a0001', 'Administrator', true, true, true, true, true, true, true, true, true);
INSERT INTO users (uid, loginname, displayname, password, profileuid, imagepaths) VALUES
    ('5a0d8e33-1c3b-4f7e-8d2a-6b9e0c1d0001', 'admin', 'Administrator', 'Admin#2026', '0d5c7c1e-8f0a-4a53-9a43-2f4b1c9a0001', 'Images/admin'),
    ('7e1c3b0a-5d2f-4c61-9a8e-0f3b2d4c5e6f', 'support', 'IMS Support', 'Support#2026', '0d5c7c1e-8f0a-4a53-9a43-2f4b1c9a0001', 'Images/support');

-- Notes
CREATE TABLE notes (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    customeruid uuid REFERENCES customers,
    useruid uuid NOT NULL REFERENCES users,
    phone text,
    text text NOT NULL,
    created timestamp NOT NULL DEFAULT now()
);

-- Dashboard: the user's appointments, the agency's partners, claims and policy alerts.
CREATE TABLE appointments (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    useruid uuid NOT NULL,
    subject text NOT NULL,
    location text,
    starttime timestamp NOT NULL,
    endtime timestamp NOT NULL
);

CREATE TABLE partners (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    contact text,
    phone text,
    website text
);

CREATE TABLE claims (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    claimnumber text NOT NULL,
    policyuid uuid REFERENCES policies,
    description text,
    assigneduseruid uuid REFERENCES users
);

-- An alert about a policy (type e.g. Accident, Claim); linktype says how it was linked (ACTNT, CLAIM).
CREATE TABLE policyalerts (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    type text NOT NULL,
    description text NOT NULL,
    policyuid uuid REFERENCES policies,
    linktype text,
    created timestamp NOT NULL DEFAULT now()
);

-- Customers, agency records, appointments, reports, commissions and AL3 downloads
CREATE TABLE agencyrecords (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    category text,
    phone text,
    email text,
    address text,
    notes text
);

CREATE TABLE reports (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    sql text NOT NULL
);

CREATE TABLE commissions (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    policyuid uuid REFERENCES policies,
    produceruid uuid REFERENCES producers,
    statementdate date NOT NULL DEFAULT current_date,
    premium numeric(12, 2),
    rate numeric(5, 2),
    amount numeric(12, 2) NOT NULL
);

CREATE TABLE al3transactions (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    downloaded timestamp NOT NULL DEFAULT now(),
    transactiontype text NOT NULL,
    carrier text,
    policynumber text,
    customername text,
    effectivedate date
);

INSERT INTO reports (name, sql) VALUES
    ('Customers and prospects', $$SELECT name AS "Name", phone AS "Phone", email AS "E-mail", CASE WHEN isprospect THEN 'Prospect' ELSE 'Customer' END AS "Type" FROM customers ORDER BY name$$),
    ('Policies expiring in 60 days', $$SELECT p.expirationdate AS "Expires", c.name AS "Customer", p.policynumber AS "Policy", ca.name AS "Carrier", l.name AS "Line", p.premium AS "Premium" FROM policies p JOIN customers c ON c.uid = p.customeruid LEFT JOIN carriers ca ON ca.uid = p.carrieruid LEFT JOIN lines l ON l.uid = p.lineuid WHERE NOT coalesce(p.isquoted, false) AND p.expirationdate BETWEEN current_date AND current_date + 60 ORDER BY p.expirationdate$$),
    ('Open quotes', $$SELECT c.name AS "Customer", l.name AS "Line", ca.name AS "Carrier", p.premium AS "Premium" FROM policies p JOIN customers c ON c.uid = p.customeruid LEFT JOIN carriers ca ON ca.uid = p.carrieruid LEFT JOIN lines l ON l.uid = p.lineuid WHERE p.isquoted ORDER BY c.name$$);

-- FileCenter: files sent to IMS, each row holding the file's bytes.
CREATE TABLE documents (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    customeruid uuid NOT NULL REFERENCES customers,
    description text,
    filename text NOT NULL,
    data bytea NOT NULL,
    created timestamp NOT NULL DEFAULT now()
);

CREATE TABLE batches (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    useruid uuid NOT NULL REFERENCES users,
    filename text NOT NULL,
    data bytea NOT NULL,
    created timestamp NOT NULL DEFAULT now()
);

CREATE TABLE attachments (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    entityuid uuid NOT NULL,
    documentuid uuid NOT NULL,
    filename text NOT NULL,
    data bytea NOT NULL,
    created timestamp NOT NULL DEFAULT now()
);

-- Messaging
-- The merge templates that Edit Templates edits, and the call center's phone lines.
CREATE TABLE templates (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    body text NOT NULL DEFAULT ''
);

CREATE TABLE callcenterlines (
    line text PRIMARY KEY,
    status text NOT NULL DEFAULT 'Idle',
    caller text
);

-- Admin: the lists that the admin desktops edit.
CREATE TABLE accounts (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    code text,
    name text NOT NULL,
    description text
);

CREATE TABLE actions (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    description text
);

CREATE TABLE activecampaignsettings (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    apiurl text,
    apikey text,
    listname text
);

CREATE TABLE additionalfieldnames (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    fieldnumber int NOT NULL,
    name text NOT NULL
);

CREATE TABLE adjustors (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    company text,
    phone text,
    email text
);

CREATE TABLE attachmenttypes (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL
);

CREATE TABLE categories (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL
);

CREATE TABLE csrs (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    email text,
    phone text
);

CREATE TABLE emailhosts (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    host text,
    port int,
    usessl boolean NOT NULL DEFAULT false
);

CREATE TABLE losstypes (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    code text,
    name text NOT NULL
);

CREATE TABLE memos (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    subject text NOT NULL,
    body text,
    created timestamp NOT NULL DEFAULT now()
);

CREATE TABLE ralsatia (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    code text,
    name text NOT NULL,
    description text
);

CREATE TABLE tags (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    name text NOT NULL,
    color text
);

-- Tasks
CREATE TABLE tasks (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    useruid uuid NOT NULL REFERENCES users,
    subject text NOT NULL,
    duedate date,
    completed boolean NOT NULL DEFAULT false,
    verified boolean NOT NULL DEFAULT false
);
