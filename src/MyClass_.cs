/// <summary>
/// Plain class holding one public string field, Name.
/// </summary>
public class MyClass_{
	public string Name;
}
