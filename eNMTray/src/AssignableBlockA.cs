/// <summary>
/// Value type whose CopyFromA passes the __this and __that pointers to Module1.aoz.
/// </summary>
internal struct AssignableBlockA
{
	public unsafe static void CopyFromA(AssignableBlockA* __this, AssignableBlockA* __that)
	{
		Module1.aoz(__this, __that);
	}
}
