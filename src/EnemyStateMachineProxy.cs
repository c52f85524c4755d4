/// <summary>
/// No fields, so capturing or applying this proxy copies nothing.
/// </summary>
public class EnemyStateMachineProxy : ComponentProxy
{
}
