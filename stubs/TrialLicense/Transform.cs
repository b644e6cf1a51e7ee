// Stand-in for the licensing component's Transform class. The licence server can't be had here,
// so every check is refused: IsLicensed() is always false and Register() registers nothing.

public class Transform
{
    public string Notice;
    public string ProductName;

    public bool IsLicensed()
    {
        return false;
    }

    public void Register()
    {
    }
}
