// Scene to load (no value is named by the code).
public enum eSCENE_NAME
{
}
