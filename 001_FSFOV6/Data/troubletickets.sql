/*
 * The TroubleTickets table that the trouble ticket page and window (Controls/Page_TroubleTicket.cs,
 * Windows/TroubleTicket.xaml.cs) insert into, look up by id and email, and export. Load it into the
 * database that App.config's FsfoDb* settings name (Utility.GetConnectionString), e.g.
 *   mysql -h localhost -P 3306 -u fsfo -p fsfo < 001_FSFOV6/Data/troubletickets.sql
 * A new ticket gets Status 'Opened' and an empty Response; support fills both in later.
 */
CREATE TABLE IF NOT EXISTS `TroubleTickets` (
    id               BIGINT       NOT NULL AUTO_INCREMENT PRIMARY KEY,
    submitted_at_utc DATETIME     NOT NULL,
    title            VARCHAR(191) NOT NULL,
    email            VARCHAR(255) NULL,
    module           VARCHAR(191) NULL,
    description      TEXT         NULL,
    log_text         MEDIUMTEXT   NULL,
    `Status`         VARCHAR(32)  NULL,
    `Response`       TEXT         NULL
);
