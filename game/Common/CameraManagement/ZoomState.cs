/*
 * Two camera zoom states: Min has the value 0 and Max has 1.
 */
namespace Common.CameraManagement
{
	public enum ZoomState
	{
		Min,
		Max
	}
}
