/// <summary>
/// Debug switches read by the managers; all off in a normal build.
/// </summary>
public class DebugManager
{
	public static bool debug_ResetearPlayerPrefs = false;
	public static bool debug_ForzarMismoLanzador = false;
	public static bool debug_MostrarEstadoActivoPeloteo = false;
}
