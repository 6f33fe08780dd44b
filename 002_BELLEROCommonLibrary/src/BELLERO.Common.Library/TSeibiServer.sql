-- TSeibiServer: TGUser テーブル (TGUser のアダプタのパラメータから)
CREATE TABLE TGUser (
	code		varchar(8)	NOT NULL PRIMARY KEY,
	username1	varchar(40)	NULL,
	userkana1	varchar(40)	NULL,
	username2	varchar(40)	NULL,
	userkana2	varchar(40)	NULL,
	daihyou		varchar(24)	NULL,
	daihyoukana	varchar(24)	NULL,
	post		varchar(8)	NULL,
	adr1		varchar(40)	NULL,
	adr2		varchar(40)	NULL,
	tel		varchar(16)	NULL,
	fax		varchar(16)	NULL,
	email		varchar(30)	NULL,
	startdate	int		NULL,
	enddate		int		NULL
);
