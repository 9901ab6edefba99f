/*
 * Helpers that give native structures their construction, move, copy, assignment and destruction
 * behaviour by reading and writing raw 4-byte words at fixed offsets, so every pointer is held as
 * a 32-bit int. Several layouts recur: a three-word buffer of first, last and end pointers to
 * 4-byte elements (std.axq) with its allocation and Tidy routines; two-word pointer pairs whose
 * moves copy both words and zero the source; one-word owners such as std.ave and std.lw that hand
 * over or dispose a single pointer; and callable holders whose implementation pointer sits at
 * offset 36. Native code reaches managed objects through words that hold a GCHandle, which
 * AllocateHandle must create before SetTarget or Get read it and FreeHandle releases last.
 * ShouldConnectToClient carries a native connection check into a managed delegate. The allocation
 * paths send element counts above 1073741823 to dcf or hqz and treat blocks of 4096 bytes or more
 * apart from small ones.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

using MeldeTo.CLI;
using GalretiaIPC.CLI;


#nullable disable
internal partial class Module1
{
  internal static unsafe void Destroy(std.awh* self) => Module1.hox((std.ayc*) self);

  internal static unsafe void Destroy(std.axq* self) => Module1.Tidy(self);

  /// <summary>
  /// Takes the three words (first at 0, last at 4, end at 8) from _Right, zeroing each one as it is
  /// read, then writes them into self. Because _Right ends with first == 0, a later Tidy on it
  /// frees nothing, so the buffer has exactly one owner.
  /// </summary>
  internal static unsafe std.axq* MoveConstruct(std.axq* self, std.axq* _Right)
  {
    int end = *(int*)((nint)_Right + 8);
    *(int*)((nint)_Right + 8) = 0;
    int last = *(int*)((nint)_Right + 4);
    *(int*)((nint)_Right + 4) = 0;
    int first = *(int*)_Right;
    *(int*)_Right = 0;
    *(int*)self = first;
    *(int*)((nint)self + 4) = last;
    *(int*)((nint)self + 8) = end;
    return self;
  }

  /// <summary>
  /// Zeroes all three words so self is a valid empty buffer before hnz runs, then passes the source
  /// element count and its first and last slots. The count is the byte span divided by 4: first =
  /// 0x1000 and last = 0x100C give 12 &gt;&gt; 2 = 3 elements.
  /// </summary>
  [SpecialName]
  internal static unsafe std.axq* CopyConstruct(std.axq* self, std.axq* _Right)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    Module1.hnz(self, (uint)(*(int*)((nint)_Right + 4) - *(int*)_Right >> 2), (void***)_Right, (void***)((nint)_Right + 4));
    return self;
  }

  internal static unsafe std.axq* Construct(std.axq* self)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    return self;
  }

  internal static unsafe void Destroy(std.avu* self) => Module1.hpb((std.avv*) self);

  /// <summary>
  /// Clears self's second word, copies both words from _Right, then zeroes _Right, so afterwards
  /// the pair lives only in self. The same pattern serves std.avd, std.aqw, std.sq, std.awd and
  /// std.beh below.
  /// </summary>
  internal static unsafe std.avu* MoveConstruct(std.avu* self, std.avu* _Right)
  {
    *(int*)((nint)self + 4) = 0;
    *(int*)self = *(int*)_Right;
    *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
    *(int*)_Right = 0;
    *(int*)((nint)_Right + 4) = 0;
    return self;
  }

  internal static unsafe void Destroy(std.avd* self) => Module1.hoo((std.ayd*) self);

  internal static unsafe std.avd* MoveConstruct(std.avd* self, std.avd* _Right)
  {
    *(int*)((nint)self + 4) = 0;
    *(int*)self = *(int*)_Right;
    *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
    *(int*)_Right = 0;
    *(int*)((nint)_Right + 4) = 0;
    return self;
  }

  /// <summary>
  /// A non-zero pointer word means the owner holds an object.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ToBool(std.ave* self) => *(int*)self != 0;

  internal static unsafe std.aqw* MoveConstruct(std.aqw* self, std.aqw* _Right)
  {
    *(int*)((nint)self + 4) = 0;
    *(int*)self = *(int*)_Right;
    *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
    *(int*)_Right = 0;
    *(int*)((nint)_Right + 4) = 0;
    return self;
  }

  internal static unsafe void Destroy(std.axu* self) => Module1.hpg(self);

  internal static unsafe std.sq* MoveConstruct(std.sq* self, std.sq* _Right)
  {
    *(int*)((nint)self + 4) = 0;
    *(int*)self = *(int*)_Right;
    *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
    *(int*)_Right = 0;
    *(int*)((nint)_Right + 4) = 0;
    return self;
  }

  internal static unsafe std.ayb* Construct(std.ayb* self)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    return self;
  }

  internal static unsafe std.ayc* Construct(std.ayc* self)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    return self;
  }

  internal static unsafe std.ayd* Construct(std.ayd* self)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    return self;
  }

  internal static unsafe std.aye* Construct(std.aye* self)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    return self;
  }

  internal static unsafe std.ayf* Construct(std.ayf* self)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    return self;
  }

  internal static unsafe std.ayo* Forward(std.ayo* _Arg) => _Arg;

  /// <summary>
  /// Only the pointer in value is stored; the deleter and tag take no storage, which is why
  /// GetFirst on this type returns the holder's own address.
  /// </summary>
  internal static unsafe std.ayp* Construct(std.ayp* self, std._One_then_variadic_args_t tag, std.ayo* _Val1, MeldeTo.IGacsRpcServer** value)
  {
    *(int*)self = *(int*)value;
    return self;
  }

  internal static unsafe std.awc* Forward(std.awc* _Arg) => _Arg;

  internal static unsafe void MoveConstructFrom(std.awi* self, std.awi* _Right)
  {
    *(int*)self = *(int*)_Right;
    *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
    *(int*)_Right = 0;
    *(int*)((nint)_Right + 4) = 0;
  }

  internal static unsafe std.ayr* Forward(std.ayr* _Arg) => _Arg;

  /// <summary>
  /// Swaps in the new word and returns the word it replaced, so the caller can still dispose of the
  /// old value.
  /// </summary>
  internal static unsafe void** Exchange(void*** _Val, void** _New_val)
  {
    int old = *(int*)_Val;
    *(int*)_Val = *(int*)_New_val;
    return (void**)old;
  }

  /// <summary>
  /// Copies the three pointer words into the buffer layout at offsets 0, 4 and 8; the tag and
  /// allocator add nothing because the allocator carries no state.
  /// </summary>
  internal static unsafe std.ays* Construct(
    std.ays* self,
    std._One_then_variadic_args_t tag,
    std.ayr* _Val1,
    void*** first,
    void*** last,
    void*** end)
  {
    *(int*)self = *(int*)first;
    *(int*)((nint)self + 4) = *(int*)last;
    *(int*)((nint)self + 8) = *(int*)end;
    return self;
  }

  internal static unsafe std.ays* Construct(std.ays* self, std._One_then_variadic_args_t tag, std.ayr* _Val1)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    return self;
  }

  internal static unsafe std.ays* Construct(std.ays* self, std._Zero_then_variadic_args_t tag)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    return self;
  }

  internal static unsafe void MoveConstructFrom(std.avv* self, std.avv* _Right)
  {
    *(int*)self = *(int*)_Right;
    *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
    *(int*)_Right = 0;
    *(int*)((nint)_Right + 4) = 0;
  }

  internal static unsafe std.avd* Forward(std.avd* _Arg) => _Arg;

  internal static unsafe void MoveConstructFrom(std.ayd* self, std.ayd* _Right)
  {
    *(int*)self = *(int*)_Right;
    *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
    *(int*)_Right = 0;
    *(int*)((nint)_Right + 4) = 0;
  }

  internal static unsafe std.aqw* Forward(std.aqw* _Arg) => _Arg;

  internal static unsafe void MoveConstructFrom(std.aqz* self, std.aqz* _Right)
  {
    *(int*)self = *(int*)_Right;
    *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
    *(int*)_Right = 0;
    *(int*)((nint)_Right + 4) = 0;
  }

  internal static unsafe std.awa* Forward(std.awa* _Arg) => _Arg;

  internal static unsafe std.sq* Forward(std.sq* _Arg) => _Arg;

  /// <summary>
  /// Same word-pair move as std.avv and std.ayd: both words copied, then the source cleared to
  /// zero.
  /// </summary>
  internal static unsafe void MoveConstructFrom(std.sv* self, std.sv* _Right)
  {
    *(int*)self = *(int*)_Right;
    *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
    *(int*)_Right = 0;
    *(int*)((nint)_Right + 4) = 0;
  }

  internal static unsafe std.ayo* GetFirst(std.ayp* self) => (std.ayo*) self;

  internal static unsafe std.ayw* Construct(std.ayw* self)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    return self;
  }

  internal static unsafe std.awd* MoveConstruct(std.awd* self, std.awd* _Other)
  {
    *(int*)((nint)self + 4) = 0;
    *(int*)self = *(int*)_Other;
    *(int*)((nint)self + 4) = *(int*)((nint)_Other + 4);
    *(int*)_Other = 0;
    *(int*)((nint)_Other + 4) = 0;
    return self;
  }

  /// <summary>
  /// The allocator has no fields, so copying, assigning and taking its address amount to returning
  /// the pointer itself, and a buffer's allocator shares the buffer's address.
  /// </summary>
  internal static unsafe std.ayr* CopyConstruct(std.ayr* self, std.ayr* _Al) => self;

  internal static unsafe std.ayr* GetAllocator(std.axq* self) => (std.ayr*) self;

  internal static unsafe std.ayr* GetAllocatorConst(std.axq* self) => (std.ayr*) self;

  /// <summary>
  /// Frees the buffer and resets all three words to zero. A buffer whose first word is already
  /// zero, whether new or moved from, is left alone, so calling Tidy twice releases the memory only
  /// once.
  /// </summary>
  internal static unsafe void Tidy(std.axq* self)
  {
    void*** last = (void***)((nint)self + 4);
    if (*(int*)self != 0)
    {
      // The size is the capacity (end minus first) in bytes, kept to whole 4-byte elements: first
      // = 0x2000 and end = 0x2028 give 40 bytes.
      uint size = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 2 << 2);
      void* block = (void*)*(int*)self;
      // Blocks of 4096 bytes or more carry the address of the underlying allocation in the word
      // just before the pointer handed out, and are released with 35 extra bytes; 1024 elements
      // give 4096 bytes, so delete receives 4131 and that stored address.
      if (size >= 4096u)
      {
        size = size + 35u;
        uint realBlock = (uint)*(int*)((nint)block - 4);
        // The gap between the handed-out pointer and the stored address, less 4, must be 0 to 31;
        // a stored address above the pointer makes the difference negative, which wraps to a large
        // unsigned value and also goes to _invoke_watson.
        if (!((nuint)((nint)block - (int)realBlock - 4) > 31))
          block = (void*)realBlock;
        else
          _invoke_watson(null, null, null, 0u, 0u);
      }
      Module1.delete(block, size);
      *(int*)self = 0;
      *(int*)last = 0;
      *(int*)((nint)self + 8) = 0;
    }
  }

  /// <summary>
  /// Hands the IGacsRpcServer pointer to the caller and clears the slot, so the owner no longer
  /// refers to it.
  /// </summary>
  internal static unsafe MeldeTo.IGacsRpcServer* Release(std.ave* self)
  {
    int pointer = *(int*)self;
    *(int*)self = 0;
    return (MeldeTo.IGacsRpcServer*)pointer;
  }

  internal static unsafe std.ayo* GetDeleter(std.ave* self) => (std.ayo*) self;

  /// <summary>
  /// The implementation pointer of this callable holder is kept at byte offset 36; zero there means
  /// empty, and IsLocal reports whether it points at the holder's own address, meaning the callable
  /// is stored inline.
  /// </summary>
  internal static unsafe std.azn* GetImpl(std.axu* self) => (std.azn*)*(int*)((nint)self + 36);

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsEmpty(std.axu* self) => *(int*)((nint)self + 36) == 0;

  /// <summary>
  /// Only offset 36 is written; the holder counts as empty from then on, whatever the other bytes
  /// hold.
  /// </summary>
  internal static unsafe std.axu* Construct(std.axu* self)
  {
    *(int*)((nint)self + 36) = 0;
    return self;
  }

  [SpecialName]
  internal static unsafe std.ayr* Assign(std.ayr* self, std.ayr* other) => self;

  internal static unsafe MeldeTo.IGacsRpcServer** Forward(MeldeTo.IGacsRpcServer** _Arg) => _Arg;

  /// <summary>
  /// The elements are raw pointers, so there is no per-element teardown.
  /// </summary>
  internal static unsafe void DestroyRange(void** _First, void** _Last, std.ayr* _Al)
  {
  }

  internal static unsafe void*** Forward(void*** _Arg) => _Arg;

  internal static unsafe void** GetUnwrapped(void*** _It) => (void**)*(int*)_It;

  internal static unsafe std.ayr* AddressOf(std.ayr* _Arg) => _Arg;

  internal static unsafe void*** AddressOf(void*** _Arg) => _Arg;

  internal static unsafe void*** Move(void*** _Arg) => _Arg;

  internal static unsafe void** Dereference(void*** _Val) => (void**)*(int*)_Val;

  internal static unsafe std.awd* Forward(std.awd* _Arg) => _Arg;

  internal static unsafe void MoveConstructFrom(std.ayc* self, std.ayc* _Right)
  {
    *(int*)self = *(int*)_Right;
    *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
    *(int*)_Right = 0;
    *(int*)((nint)_Right + 4) = 0;
  }

  internal static unsafe MeldeTo.IGacsRpcServer* Exchange(MeldeTo.IGacsRpcServer** _Val, void** _New_val)
  {
    int old = *(int*)_Val;
    *(int*)_Val = *(int*)_New_val;
    return (MeldeTo.IGacsRpcServer*)old;
  }

  internal static unsafe std.ayr* GetFirst(std.ays* self) => (std.ayr*) self;

  internal static unsafe std.ayr* GetFirstConst(std.ays* self) => (std.ayr*) self;

  internal static unsafe std.bai* Construct(
    std.bai* self,
    void** _First,
    void** _Last,
    void** _End)
  {
    *(int*)self = (int)_First;
    *(int*)((nint)self + 4) = (int)_Last;
    *(int*)((nint)self + 8) = (int)_End;
    return self;
  }

  internal static unsafe std.bai* Construct(std.bai* self)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    return self;
  }

  /// <summary>
  /// The word holds the address of a buffer rather than the buffer itself; Tidy runs only when that
  /// address is non-zero.
  /// </summary>
  internal static unsafe void Destroy(std.baj* self)
  {
    if (*(int*)self != 0)
      Module1.Tidy((std.axq*)*(int*)self);
  }

  /// <summary>
  /// Capacities above 1073741823 go to hqz before BuyRaw runs its own check and allocates.
  /// </summary>
  internal static unsafe void BuyNonzero(std.axq* self, uint _Newcapacity)
  {
    if (_Newcapacity > 1073741823u)
      Module1.hqz();
    Module1.BuyRaw(self, _Newcapacity);
  }

  /// <summary>
  /// Same release rule as Tidy, but the byte count comes from _Count: 16 elements make 64 bytes and
  /// a plain delete, 2000 make 8000 bytes, which add 35 and free the address stored before _Ptr.
  /// </summary>
  internal static unsafe void Deallocate(std.ayr* self, void** _Ptr, uint _Count)
  {
    uint size = _Count << 2;
    void* block = (void*)_Ptr;
    if (size >= 4096u)
    {
      size = size + 35u;
      uint realBlock = (uint)*(int*)((nint)_Ptr - 4);
      if (!((nuint)((nint)_Ptr - (int)realBlock - 4) > 31))
        block = (void*)realBlock;
      else
        _invoke_watson(null, null, null, 0u, 0u);
    }
    Module1.delete(block, size);
  }

  internal static unsafe std.ayr* Construct(std.ayr* self) => self;

  internal static unsafe void SetImpl(std.axu* self, std.azn* _Ptr)
  {
    *(int*)((nint)self + 36) = (int)_Ptr;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsLocal(std.axu* self) => *(int*)((nint)self + 36) == (nint)self;

  /// <summary>
  /// Allocates exactly *_Count elements and leaves *_Count unchanged; a zero count yields null
  /// without allocating.
  /// </summary>
  internal static unsafe void** AllocateAtLeast(std.ayr* _Al, uint* _Count)
  {
    uint count = (uint)*(int*)_Count;
    // 1073741823 is the largest count whose byte size, count << 2, fits in 32 bits: 1073741823 * 4
    // = 4294967292, while one more would wrap to 0.
    if (count > 1073741823u)
      Module1.dcf();
    uint size = count << 2;
    void* block;
    if (size == 0u)
      block = null;
    else if (size >= 4096u)
      block = Module1.dfs(size);
    else
      block = Module1.@new(size);
    return (void**) block;
  }

  internal static unsafe void** Unfancy(void** _Ptr) => _Ptr;

  /// <summary>
  /// Moves the start word up to the current word and returns that position; the empty Destroy and
  /// pointer elements mean nothing else needs undoing.
  /// </summary>
  internal static unsafe void** Release(std.bat* self)
  {
    *(int*)self = *(int*)((nint)self + 4);
    return (void**)*(int*)((nint)self + 4);
  }

  internal static unsafe void Destroy(std.bat* self)
  {
  }

  /// <summary>
  /// Start and current both begin at _Dest; the allocator address is kept in the third word.
  /// </summary>
  internal static unsafe std.bat* Construct(std.bat* self, void** _Dest, std.ayr* _Al_)
  {
    *(int*)self = (int)_Dest;
    *(int*)((nint)self + 4) = (int)_Dest;
    *(int*)((nint)self + 8) = (int)_Al_;
    return self;
  }

  /// <summary>
  /// Gives the buffer fresh storage and sets it empty but with room: first and last both point at
  /// the block and end points capacity * 4 bytes past it, so a capacity of 5 puts end 20 bytes
  /// after first.
  /// </summary>
  internal static unsafe void BuyRaw(std.axq* self, uint _Newcapacity)
  {
    void*** last = (void***)((nint)self + 4);
    nint end = (nint)self + 8;
    if (_Newcapacity > 1073741823u)
      Module1.dcf();
    uint size = _Newcapacity << 2;
    void* block;
    // A zero capacity makes all three words null without allocating; 4096 bytes and up go through
    // dfs, which Tidy and Deallocate pair with the stored-address release, and smaller sizes
    // through new.
    if (size == 0u)
      block = null;
    else if (size >= 4096u)
      block = Module1.dfs(size);
    else
      block = Module1.@new(size);
    *(int*)self = (int)block;
    *(int*)last = (int)block;
    *(int*)end = (int)((int)_Newcapacity * 4 + (nint)block);
  }

  /// <summary>
  /// The buffer and its allocator share the same element limit as the allocation checks.
  /// </summary>
  internal static unsafe uint MaxSize(std.axq* self) => 1073741823u;

  [SpecialName]
  internal static unsafe std.bab* Assign(std.bab* self, std.bab* other) => self;

  [SpecialName]
  internal static unsafe Concurrency.details.bz.__l5.awf* Assign(
    Concurrency.details.bz.__l5.awf* self,
    Concurrency.details.bz.__l5.awf* other)
  {
    *(int*)self = *(int*)other;
    return self;
  }

  internal static unsafe void** Forward(void** _Arg) => _Arg;

  /// <summary>
  /// Writes the pointer value into the slot; no other initialisation is needed for raw pointers.
  /// </summary>
  internal static unsafe void ConstructAt(std.ayr* allocator, void** _Ptr, void** value)
  {
    *(int*)_Ptr = *(int*)value;
  }

  internal static unsafe void Advance(void*** _Val, int* _Off)
  {
  }

  internal static unsafe uint MaxSize(std.ayr* allocator) => 1073741823u;

  /// <summary>
  /// Same size rule as BuyRaw, returning the block without touching any buffer words.
  /// </summary>
  internal static unsafe void** Allocate(std.ayr* self, uint _Count)
  {
    if (_Count > 1073741823u)
      Module1.dcf();
    uint size = _Count << 2;
    void* block;
    if (size == 0u)
      block = null;
    else if (size >= 4096u)
      block = Module1.dfs(size);
    else
      block = Module1.@new(size);
    return (void**) block;
  }

  /// <summary>
  /// Both lambda-capture types are assigned through hne on their std.awa view.
  /// </summary>
  [SpecialName]
  internal static unsafe Concurrency.details.bu.__l2.awm* Assign(
    Concurrency.details.bu.__l2.awm* self,
    Concurrency.details.bu.__l2.awm* other)
  {
    Module1.hne((std.awa*) self, (std.awa*) other);
    return self;
  }

  [SpecialName]
  internal static unsafe Concurrency.details.bv.__l2.awk* Assign(
    Concurrency.details.bv.__l2.awk* self,
    Concurrency.details.bv.__l2.awk* other)
  {
    Module1.hne((std.awa*) self, (std.awa*) other);
    return self;
  }

  [SpecialName]
  internal static unsafe Concurrency.details.bq.__l34.axj* Assign(
    Concurrency.details.bq.__l34.axj* self,
    Concurrency.details.bq.__l34.axj* other)
  {
    *(int*)self = *(int*)other;
    return self;
  }

  /// <summary>
  /// Converts an element count to bytes after the same 1073741823 limit check: 7 gives 28.
  /// </summary>
  internal static uint ByteCount(uint _Count)
  {
    if (_Count > 1073741823u)
      Module1.dcf();
    return _Count << 2;
  }

  /// <summary>
  /// Placement form: the storage is already provided, so the address is returned as given.
  /// </summary>
  internal static unsafe void* @new(uint size, void* _Where, ad.__clr_placement_new_t tag) => _Where;

  internal static unsafe MeldeTo.IGacsRpcServer* Get(std.ave* self) => (MeldeTo.IGacsRpcServer*)*(int*)self;

  internal static unsafe void* @new(uint size, void* _Where, bb.__clr_placement_new_t tag) => _Where;

  internal static unsafe void Destroy(MeldeTo.IGacsRpcServerDelegate* self)
  {
  }

  /// <summary>
  /// Builds a managed ConnectionInfoCLI from the native struct, then reads the GCHandle word at
  /// offset 4 of the adapter to reach the managed IGacsRpcServerDelegateCLI and returns its
  /// shouldConnectToClient answer to native code.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ShouldConnectToClient(
    MeldeTo.CLI.NativeServerDelegateAdapter* self,
    GalretiaIPC.ConnectionInfo* connectionInfo)
  {
    ConnectionInfoCLI info = ConnectionInfoCLI.CreateFromNative(connectionInfo);
    return Module1.Get((bdl*)((nint)self + 4)).shouldConnectToClient(info);
  }

  /// <summary>
  /// Runs the destructor helper in place; bit 0 of flags also frees the 8-byte object, so flags = 1
  /// destroys and frees while flags = 0 only destroys.
  /// </summary>
  internal static unsafe void* DeletingDestructor(std.avd* self, uint flags)
  {
    Module1.hoo((std.ayd*) self);
    if ((flags & 1u) != 0u)
      Module1.delete((void*) self, 8u);
    return (void*) self;
  }

  /// <summary>
  /// The word at self holds a GCHandle as an integer; converting it back to GCHandle and reading
  /// Target yields the managed object, cast to the wrapper's type.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe GalretiaHttpHeaderProviderServiceCLI Get(bdj* self)
  {
    IntPtr intPtr = new IntPtr(*(int*) self);
    GCHandle gcHandle = (GCHandle) intPtr;
    return (GalretiaHttpHeaderProviderServiceCLI) gcHandle.Target;
  }

  [SecuritySafeCritical]
  internal static unsafe GalretiaHttpHeaderProviderServiceCLI ToTarget(bdj* self)
  {
    IntPtr intPtr = new IntPtr(*(int*) self);
    GCHandle gcHandle = (GCHandle) intPtr;
    return (GalretiaHttpHeaderProviderServiceCLI) gcHandle.Target;
  }

  /// <summary>
  /// Replaces the object the existing handle refers to; the handle itself must already exist.
  /// </summary>
  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe bdj* SetTarget(bdj* self, GalretiaHttpHeaderProviderServiceCLI target)
  {
    IntPtr intPtr = new IntPtr(*(int*) self);
    GCHandle gcHandle = (GCHandle) intPtr;
    gcHandle.Target = (object) target;
    return self;
  }

  /// <summary>
  /// Frees the GCHandle and zeroes the word so the freed handle is not converted again.
  /// </summary>
  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeHandle(bdj* self)
  {
    IntPtr intPtr = new IntPtr(*(int*) self);
    GCHandle gcHandle = (GCHandle) intPtr;
    gcHandle.Free();
    *(int*)self = 0;
  }

  /// <summary>
  /// Creates a handle with no target yet; SetTarget must fill it in before Get returns anything
  /// useful.
  /// </summary>
  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe bdj* AllocateHandle(bdj* self)
  {
    IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
    *(int*)self = (int)intPtr.ToPointer();
    return self;
  }

  [SecuritySafeCritical]
  internal static unsafe GalretiaAuthenticatingHttpDelegateCLI Get(bdk* self)
  {
    IntPtr intPtr = new IntPtr(*(int*) self);
    GCHandle gcHandle = (GCHandle) intPtr;
    return (GalretiaAuthenticatingHttpDelegateCLI) gcHandle.Target;
  }

  [SecuritySafeCritical]
  internal static unsafe GalretiaAuthenticatingHttpDelegateCLI ToTarget(bdk* self)
  {
    IntPtr intPtr = new IntPtr(*(int*) self);
    GCHandle gcHandle = (GCHandle) intPtr;
    return (GalretiaAuthenticatingHttpDelegateCLI) gcHandle.Target;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe bdk* SetTarget(bdk* self, GalretiaAuthenticatingHttpDelegateCLI target)
  {
    IntPtr intPtr = new IntPtr(*(int*) self);
    GCHandle gcHandle = (GCHandle) intPtr;
    gcHandle.Target = (object) target;
    return self;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeHandle(bdk* self)
  {
    IntPtr intPtr = new IntPtr(*(int*) self);
    GCHandle gcHandle = (GCHandle) intPtr;
    gcHandle.Free();
    *(int*)self = 0;
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe bdk* AllocateHandle(bdk* self)
  {
    IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) null);
    *(int*)self = (int)intPtr.ToPointer();
    return self;
  }

  [SecuritySafeCritical]
  internal static unsafe IGacsRpcServerDelegateCLI Get(bdl* self)
  {
    IntPtr intPtr = new IntPtr(*(int*) self);
    GCHandle gcHandle = (GCHandle) intPtr;
    return (IGacsRpcServerDelegateCLI) gcHandle.Target;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe bdl* SetTarget(bdl* self, IGacsRpcServerDelegateCLI target)
  {
    IntPtr intPtr = new IntPtr(*(int*) self);
    GCHandle gcHandle = (GCHandle) intPtr;
    gcHandle.Target = (object) target;
    return self;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeHandle(bdl* self)
  {
    IntPtr intPtr = new IntPtr(*(int*) self);
    GCHandle gcHandle = (GCHandle) intPtr;
    gcHandle.Free();
    *(int*)self = 0;
  }

  /// <summary>
  /// Unlike the bdj and bdk forms, the handle is created with its target at once. GCHandle.Alloc
  /// makes a normal handle, keeping the delegate reachable until FreeHandle runs.
  /// </summary>
  internal static unsafe bdl* AllocateHandle(bdl* self, IGacsRpcServerDelegateCLI target)
  {
    IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) target);
    *(int*)self = (int)intPtr.ToPointer();
    return self;
  }

  internal static unsafe std.zt* Construct(std.zt* self, void* nullValue)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    return self;
  }

  internal static unsafe std.tx* Construct(std.tx* self, void* nullValue)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    return self;
  }

  /// <summary>
  /// Stores the object pointer at offset 0 and its reference-count block at offset 4, the same pair
  /// layout the moves above copy.
  /// </summary>
  internal static unsafe void SetPointers(
    std.avd* self,
    MeldeTo.CLI.NativeServerDelegateAdapter* _Px,
    std._Ref_count_base* _Rx)
  {
    *(int*)self = (int)_Px;
    *(int*)((nint)self + 4) = (int)_Rx;
  }

  internal static unsafe std.bdn* Construct(
    std.bdn* self,
    MeldeTo.CLI.NativeServerDelegateAdapter* _Ptr_)
  {
    *(int*)self = (int)_Ptr_;
    return self;
  }

  internal static unsafe void Destroy(std.bdm* self)
  {
  }

  internal static unsafe void* @new(uint size, void* _Where, l.__clr_placement_new_t tag) => _Where;

  /// <summary>
  /// Same pattern as the std.avd form, but the object freed when bit 0 of flags is set is 40 bytes.
  /// </summary>
  internal static unsafe void* DeletingDestructor(std.bee* self, uint flags)
  {
    Module1.hva((std.bej*) self);
    if ((flags & 1u) != 0u)
      Module1.delete((void*) self, 40u);
    return (void*) self;
  }

  internal static unsafe void Destroy(std.bee* self) => Module1.hva((std.bej*) self);

  internal static unsafe void Destroy(SolneNor.IGalretiaAuthenticatingHttpDelegate* self)
  {
  }

  internal static unsafe void* DeletingDestructor(std.tw* self, uint flags)
  {
    Module1.ekz((std.vx*) self);
    if ((flags & 1u) != 0u)
      Module1.delete((void*) self, 8u);
    return (void*) self;
  }

  /// <summary>
  /// Takes the GalretiaError pointer from _Right and zeroes it there, so the error has only one
  /// owner afterwards.
  /// </summary>
  internal static unsafe std.mk* MoveConstruct(std.mk* self, std.pl* _Right)
  {
    QuaveLio.GalretiaError* galretiaErrorPtr = (QuaveLio.GalretiaError*)*(int*)_Right;
    *(int*)_Right = 0;
    *(int*)self = (int)galretiaErrorPtr;
    return self;
  }

  internal static unsafe std.lw* Construct(std.lw* self, void* nullValue)
  {
    *(int*)self = 0;
    return self;
  }

  /// <summary>
  /// Takes the response pointer from _Right and zeroes it there, installs it in self, and only then
  /// passes the previous pointer to dlo if there was one. On self-assignment the read pointer is
  /// kept: zeroing _Right also zeroes self, so the old value is null and nothing is disposed.
  /// </summary>
  internal static unsafe std.lw* Assign(std.lw* self, std.lw* _Right)
  {
    SolneNor.HttpResponse* httpResponsePtr = (SolneNor.HttpResponse*)*(int*)_Right;
    *(int*)_Right = 0;
    SolneNor.HttpResponse* oldResponsePtr = (SolneNor.HttpResponse*)*(int*)self;
    *(int*)self = (int)httpResponsePtr;
    if (oldResponsePtr != null)
      Module1.dlo((std.nb*) self, oldResponsePtr);
    return self;
  }

  internal static unsafe std.pl* Forward(std.pl* _Arg) => _Arg;

  internal static unsafe void Destroy(std.beh* self) => Module1.huy((std.bek*) self);

  /// <summary>
  /// Same GCHandle pattern as bdl, for the authenticating HTTP delegate.
  /// </summary>
  [SecuritySafeCritical]
  internal static unsafe IGalretiaAuthenticatingHttpDelegateCLI Get(msclr.bei* self)
  {
    IntPtr intPtr = new IntPtr(*(int*) self);
    GCHandle gcHandle = (GCHandle) intPtr;
    return (IGalretiaAuthenticatingHttpDelegateCLI) gcHandle.Target;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe msclr.bei* SetTarget(msclr.bei* self, IGalretiaAuthenticatingHttpDelegateCLI target)
  {
    IntPtr intPtr = new IntPtr(*(int*) self);
    GCHandle gcHandle = (GCHandle) intPtr;
    gcHandle.Target = (object) target;
    return self;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeHandle(msclr.bei* self)
  {
    IntPtr intPtr = new IntPtr(*(int*) self);
    GCHandle gcHandle = (GCHandle) intPtr;
    gcHandle.Free();
    *(int*)self = 0;
  }

  /// <summary>
  /// Creates the handle with its target already set, keeping the delegate reachable until
  /// FreeHandle.
  /// </summary>
  internal static unsafe msclr.bei* AllocateHandle(msclr.bei* self, IGalretiaAuthenticatingHttpDelegateCLI target)
  {
    IntPtr intPtr = (IntPtr) GCHandle.Alloc((object) target);
    *(int*)self = (int)intPtr.ToPointer();
    return self;
  }

  internal static unsafe void Destroy(std.bej* self) => Module1.hva(self);

  internal static unsafe std.beh* Construct(std.beh* self)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    return self;
  }

  internal static unsafe std.bek* Construct(std.bek* self)
  {
    *(int*)self = 0;
    *(int*)((nint)self + 4) = 0;
    return self;
  }

  internal static unsafe std.pl* Construct(std.pl* self, QuaveLio.GalretiaError* _Ptr)
  {
    *(int*)self = (int)_Ptr;
    return self;
  }

  internal static unsafe std.pr* Forward(std.pr* _Arg) => _Arg;

  internal static unsafe std.nf* Construct(std.nf* self, std._One_then_variadic_args_t tag, std.pr* _Val1, QuaveLio.GalretiaError** value)
  {
    *(int*)self = *(int*)value;
    return self;
  }

  internal static unsafe std.nc* Construct(std.nc* self, std._Zero_then_variadic_args_t tag)
  {
    *(int*)self = 0;
    return self;
  }

  internal static unsafe SolneNor.HttpResponse* Forward(SolneNor.HttpResponse* _Arg) => _Arg;

  internal static unsafe a.avp* Forward(a.avp* _Arg) => _Arg;

  internal static unsafe int* Forward(int* _Arg) => _Arg;

  internal static unsafe a.bef* Forward(a.bef* _Arg) => _Arg;

  internal static unsafe a.beg* Forward(a.beg* _Arg) => _Arg;

  internal static unsafe IGalretiaAuthenticatingHttpDelegateCLI* Forward(IGalretiaAuthenticatingHttpDelegateCLI* _Arg) => _Arg;

  internal static unsafe MeldeTo.CLI.NativeAuthenticatedHttpDelegateAdapter* Forward(MeldeTo.CLI.NativeAuthenticatedHttpDelegateAdapter* _Val) => _Val;

  /// <summary>
  /// Same pointer-and-count-block layout as the std.avd form, for the authenticated HTTP adapter.
  /// </summary>
  internal static unsafe void SetPointers(
    std.beh* self,
    MeldeTo.CLI.NativeAuthenticatedHttpDelegateAdapter* _Px,
    std._Ref_count_base* _Rx)
  {
    *(int*)self = (int)_Px;
    *(int*)((nint)self + 4) = (int)_Rx;
  }

  internal static unsafe std.beh* MoveConstruct(std.beh* self, std.beh* _Right)
  {
    *(int*)((nint)self + 4) = 0;
    *(int*)self = *(int*)_Right;
    *(int*)((nint)self + 4) = *(int*)((nint)_Right + 4);
    *(int*)_Right = 0;
    *(int*)((nint)_Right + 4) = 0;
    return self;
  }

  /// <summary>
  /// Offset 36 again holds the implementation pointer; zero means the holder is empty.
  /// </summary>
  internal static unsafe std.ben* GetImpl(std.bej* self) => (std.ben*)*(int*)((nint)self + 36);

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsEmpty(std.bej* self) => *(int*)((nint)self + 36) == 0;

  internal static unsafe std.bej* Construct(std.bej* self)
  {
    *(int*)((nint)self + 36) = 0;
    return self;
  }

  internal static unsafe std.pr* GetFirst(std.pz* self) => (std.pr*) self;

  /// <summary>
  /// Returns the error pointer and leaves the slot zero, ending this owner's hold on it.
  /// </summary>
  internal static unsafe QuaveLio.GalretiaError* Release(std.pl* self)
  {
    int pointer = *(int*)self;
    *(int*)self = 0;
    return (QuaveLio.GalretiaError*)pointer;
  }
}
