/// <summary>
/// Value type whose CopyFromB passes the __this and __that pointers to Module1.apa.
/// </summary>
internal struct AssignableBlockB
{
	public unsafe static void CopyFromB(AssignableBlockB* __this, AssignableBlockB* __that)
	{
		Module1.apa(__this, __that);
	}
}
