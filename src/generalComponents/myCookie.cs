/*
 * Stores one cookie's name, value and domain; name and domain are fixed at construction, while the
 * value can be replaced later.
 */
namespace generalComponents
{
  public class myCookie
  {
    private string name;
    private string _value;
    private string domain;
    public string Name
    {
      get { return name; }
    }
    public string Value
    {
      get { return _value; }
      set { _value = value; }
    }
    public string Domain
    {
      get { return domain; }
    }
    public myCookie(string _name, string _cookvalue, string _domain)
    {
      name = _name;
      _value = _cookvalue;
      domain = _domain;
    }

  }
}
