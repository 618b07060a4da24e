public class JarUpdate
{
	public string currency { get; set; }
	public long money { get; set; }
	public JarExtraParams extraParams { get; set; }
}

public class JarExtraParams
{
	public long betting { get; set; }
}

public class UpdateGameNuoiGaModel
{
	public string currency { get; set; }
	public long betting { get; set; }
}

public class PotInforModel
{
}
