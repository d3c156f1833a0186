/*
 * Enumerates device platforms with explicit values 1, 2 and 8, not consecutive.
 */
namespace Belsavel.JalneLio
{
	enum DeviceType
	{
		DeviceApple = 1,
		DeviceAndroid = 2,
		DeviceAmazon = 8,
	}
}
