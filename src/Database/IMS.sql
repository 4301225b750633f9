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

-- Tasks
CREATE TABLE tasks (
    uid uuid PRIMARY KEY DEFAULT gen_random_uuid(),
    useruid uuid NOT NULL REFERENCES users,
    subject text NOT NULL,
    duedate date,
    completed boolean NOT NULL DEFAULT false,
    verified boolean NOT NULL DEFAULT false
);
