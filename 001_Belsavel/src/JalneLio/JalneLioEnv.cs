/*
 * Lists environments; unset is zero, so default(JalneLioEnv) is JalneLioEnvUnset.
 */
namespace Belsavel.JalneLio {
	enum JalneLioEnv {
		JalneLioEnvUnset = 0,
		JalneLioEnvQA,
		JalneLioEnvProd,
	}
}
