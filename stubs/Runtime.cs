// Stand-in for the C/C++ runtime, Win32 and the C++ standard library members that src/Module1.cs calls:
// native memory, errno, memmove, exit registration, the ANSI code page and the std containers' release, copy,
// move and list-node members. Blocks come from @new or Allocate and go back through delete or Deallocate.
using System;
using System.Runtime.InteropServices;
using System.Text;

internal partial class Module1
{
    [ThreadStatic]
    private static unsafe int* errnoSlot;

    internal static unsafe void memmove(void* _Destination, void* _Source, ulong _Size)
    {
        Buffer.MemoryCopy(_Source, _Destination, _Size, _Size);
    }

    internal static unsafe int* _errno()
    {
        if (errnoSlot == null)
        {
            errnoSlot = (int*)NativeMemory.AllocZeroed(sizeof(int));
        }
        return errnoSlot;
    }

    /// <summary>
    /// The CRT version calls the invalid-parameter handler, which by default ends the process; this
    /// stub's empty body returns, so the caller continues.
    /// </summary>
    internal static void _invalid_parameter_noinfo()
    {
    }

    internal static unsafe void* @new(ulong _Size)
    {
        return NativeMemory.Alloc((nuint)_Size);
    }

    internal static unsafe void delete(void* _Ptr, ulong _Size)
    {
        NativeMemory.Free(_Ptr);
    }

    internal static unsafe void* AllocateAligned(ulong _Bytes)
    {
        return NativeMemory.AlignedAlloc((nuint)_Bytes, 32);
    }

    internal static unsafe void Deallocate(void* _Ptr, ulong _Bytes)
    {
        if (_Bytes >= 4096)
        {
            NativeMemory.AlignedFree(_Ptr);
            return;
        }
        delete(_Ptr, _Bytes);
    }

    /// <summary>
    /// The C++ library throws std::bad_array_new_length here; this stub throws OutOfMemoryException
    /// instead.
    /// </summary>
    internal static void ThrowBadArrayNewLength()
    {
        throw new OutOfMemoryException();
    }

    /// <summary>
    /// C atexit runs functions in reverse order of registration, but ProcessExit handlers run in
    /// the order they were added.
    /// </summary>
    internal static unsafe int _atexit_m(delegate*<void> _Func)
    {
        nint func = (nint)_Func;
        AppDomain.CurrentDomain.ProcessExit += (sender, args) => ((delegate*<void>)func)();
        return 0;
    }

    /// <summary>
    /// Win32 returns the system ANSI code page, but on .NET Core and later Encoding.Default is
    /// always UTF-8, so this stub returns 65001.
    /// </summary>
    internal static uint GetACP()
    {
        return (uint)Encoding.Default.CodePage;
    }

    /// <summary>
    /// Win32 fills dst when dstLen is nonzero and returns the characters written, or 0 if dst is
    /// too small; this stub never writes dst, ignores flags and dstLen, and always returns the full
    /// count.
    /// </summary>
    internal static unsafe int MultiByteToWideChar(uint codePage, uint flags, sbyte* src, int srcLen, char* dst, int dstLen)
    {
        int length = srcLen == -1 ? MemoryMarshal.CreateReadOnlySpanFromNullTerminated((byte*)src).Length + 1 : srcLen;
        return Encoding.GetEncoding((int)codePage).GetCharCount((byte*)src, length);
    }

    /// <summary>
    /// The std release: frees the block at the object's first field and sets the field to 0. The other
    /// release members pass their object on to this one.
    /// </summary>
    internal static unsafe void Tidy(std.ac* _This)
    {
        if (_This->_Ptr != 0)
        {
            delete((void*)_This->_Ptr, 0uL);
            _This->_Ptr = 0;
        }
    }

    internal static unsafe void Tidy(std.cf* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.cl* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.bx* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.cc* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.cd* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.bz* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.ca* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.cj* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.ch* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.bb* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.ds* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.dt* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.er* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.ee* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.fj* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.be* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.bf* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(fu* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(fv* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(fw* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(fx* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.gk* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.gh* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.gg* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.gm* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.gj* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.gn* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.gi* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.hp* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.hn* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.jf* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.hx* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(jb* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(ay* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.x* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.hu* _This)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.dp* _This, std.dq* _Al)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.ic* _This, std.ij* _Al)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.ih* _This, std.ik* _Al)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void Tidy(std.ia* _This, std.il* _Al)
    {
        Tidy((std.ac*)_This);
    }

    internal static unsafe void FreeBlock(ulong _Ptr)
    {
        delete((void*)_Ptr, 0uL);
    }

    internal static unsafe void Copy(std.x* _This, std.x* _Right)
    {
        void* block = @new(_Right->_Size);
        memmove(block, (void*)_Right->_Ptr, _Right->_Size);
        _This->_Ptr = (nint)block;
        _This->_Size = _Right->_Size;
    }

    internal static unsafe void Copy(std.hu* _This, std.hu* _Right)
    {
        Copy((std.x*)_This, (std.x*)_Right);
    }

    internal static unsafe void Move(std.hu* _This, std.hu* _Right)
    {
        *_This = *_Right;
        _Right->_Ptr = 0;
        _Right->_Size = 0;
    }

    internal static unsafe void Assign(std.w* _Al, std.w* _Right)
    {
    }

    internal static unsafe std.dr* AllocateHeadNode(std.dq* _Al)
    {
        nint* head = (nint*)@new(48uL);
        head[0] = (nint)head;
        head[1] = (nint)head;
        return (std.dr*)head;
    }

    internal static unsafe std.hz* AllocateHeadNode(std.il* _Al)
    {
        nint* head = (nint*)@new(32uL);
        head[0] = (nint)head;
        head[1] = (nint)head;
        return (std.hz*)head;
    }

    /// <summary>
    /// Links the node that _Newnode holds after _Head; a node's first pointer is its next, its second its previous.
    /// </summary>
    internal static unsafe std.ib* InsertAfter(std.ij* _This, long _Head, std.ht* _Newnode)
    {
        nint* node = (nint*)_Newnode->_Ptr;
        nint* head = (nint*)_Head;
        node[0] = head[0];
        node[1] = (nint)head;
        ((nint*)head[0])[1] = (nint)node;
        head[0] = (nint)node;
        return (std.ib*)node;
    }
}
