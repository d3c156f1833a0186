/*
 * Severity levels spaced by 100; EMERG and FATAL share 0, so they compare equal.
 */
namespace Belsavel.JalneLio
{
	public enum PriorityLevel
	{
		EMERG 		= 0,
		FATAL 		= 0,
		ALERT 		= 100,
		CRIT		= 200,
		ERROR		= 300,
		WARN		= 400,
		NOTICE		= 500,
		INFO		= 600,
		DEBUG		= 700,
		NOTSET		= 800,
	}
}
