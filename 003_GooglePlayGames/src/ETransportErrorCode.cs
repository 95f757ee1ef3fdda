/// <summary>
/// Numeric codes for transport failures, from compression and redirects through connecting,
/// sending, receiving and closing to cookie, credential and proxy setup, numbered from 2001 upward.
/// </summary>
public enum ETransportErrorCode
{
	CompressionError = 2001,
	RedirectError = 2002,
	SettingOrigin = 2003,
	SSLConfiguration = 2004,
	SettingWaitTimeError = 2005,
	AcceptingError = 2007,
	DuringOnCloseEvent = 2008,
	ConnectingError = 2009,
	DuringOnMessage = 2010,
	DuringOnOpen = 2011,
	UnsupportedFrame = 2012,
	SendingInterrupted = 2013,
	SendingData = 2014,
	DuringSendCallback = 2015,
	Receiving = 2015,
	ClosingConnection = 2016,
	SendingPing = 2017,
	ErrorInSendingData = 2018,
	SettingCookie = 2019,
	SettingCredentials = 2020,
	SettingProxy = 2021,
}
