/*
 * Supplies share text: mail and SMS subjects, and messages for mail, SMS, Facebook and Twitter.
 */
namespace Belsavel.Social {
	public interface IShareSheetHelperDelegate
	{
		string MailSubject { get; }
		string SmsSubject { get; }
		string FacebookMessage { get; }
		string TwitterMessage { get; }
		string SmsMessage { get; }
		string MailMessage { get; }
	}
}
