// None first: a key-only CameraControl leaves its mouse code at the default, which gives no mouse input.
public enum MouseCodeEnum
{
    None,
    ScrollWheel,
    X,
    Y
}
