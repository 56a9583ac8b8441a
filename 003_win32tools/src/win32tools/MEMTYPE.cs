/*
 * Memory kinds valued 0 to 2: .NET-managed memory, the object's own heap, or a parent's heap.
 */
namespace win32tools{
	public enum MEMTYPE {
		DOTNET = 0,
		OwnHeap = 1,
		ParentHeap = 2,
	}

}
