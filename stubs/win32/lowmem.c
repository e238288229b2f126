/* Stand-in for Windows (renders nothing): part of the Win32 stand-in of stubs/win32.
 *
 * liblowmem.so - a malloc family preloaded (LD_PRELOAD) into Mono so that every native heap block lies
 * below 2 GiB. The program (Delphi for .NET recovered as C#) passes pointers through the 32-bit wParam and
 * lParam of window messages (Marshal.AllocHGlobal(...).ToInt32()), which Windows' 32-bit addresses allowed
 * and a 64-bit heap does not. This allocator serves malloc/calloc/realloc/free/memalign/... from one arena
 * reserved at a fixed low address (MAP_FIXED_NOREPLACE), so those truncations keep the whole pointer.
 *
 * Blocks: power-of-two size classes (32 B .. 1 GiB), a 16-byte header before each block, one free list per
 * class, a bump pointer, one lock. Nothing is returned to the system (a program's working set is small).
 */
#define _GNU_SOURCE
#include <stddef.h>
#include <stdint.h>
#include <string.h>
#include <errno.h>
#include <pthread.h>
#include <sys/mman.h>
#include <unistd.h>

#ifndef MAP_FIXED_NOREPLACE
#define MAP_FIXED_NOREPLACE 0x100000
#endif

#define ARENA_BASE  ((uintptr_t)0x10000000)      /* 256 MiB */
#define ARENA_LIMIT ((uintptr_t)0x60000000)      /* 1.5 GiB: Mono keeps JIT code below 2 GiB (MAP_32BIT) */
#define HDR 16
#define MIN_SHIFT 5
#define MAX_SHIFT 31
#define MAGIC 0x57494E33u                         /* "WIN3" */

typedef struct hdr { uint32_t magic; uint32_t shift; uint64_t back; } hdr_t;  /* back: offset from block start to user ptr */

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static uintptr_t arena_start, arena_end, bump;
static void *freelist[MAX_SHIFT + 1];
static int inited;

static int arena_init(void)
{
    if (inited) return inited > 0;
    size_t want = ARENA_LIMIT - ARENA_BASE;
    void *p = mmap((void *)ARENA_BASE, want, PROT_READ | PROT_WRITE,
                   MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE | MAP_FIXED_NOREPLACE, -1, 0);
    if (p == MAP_FAILED || (uintptr_t)p != ARENA_BASE) {
        /* something already sits there: try a smaller window above it */
        if (p != MAP_FAILED) munmap(p, want);
        uintptr_t base = ARENA_BASE + 0x10000000;
        want = ARENA_LIMIT - base;
        p = mmap((void *)base, want, PROT_READ | PROT_WRITE,
                 MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE | MAP_FIXED_NOREPLACE, -1, 0);
        if (p == MAP_FAILED || (uintptr_t)p != base) { inited = -1; return 0; }
    }
    arena_start = (uintptr_t)p; arena_end = arena_start + want; bump = arena_start;
    inited = 1;
    return 1;
}

static unsigned class_of(size_t n)
{
    unsigned s = MIN_SHIFT;
    while (((size_t)1 << s) < n && s < MAX_SHIFT) s++;
    return s;
}

/* a block of 2^shift bytes (header included) */
static void *block_get(unsigned shift)
{
    void *b = freelist[shift];
    if (b) { freelist[shift] = *(void **)((char *)b + HDR); return b; }
    size_t sz = (size_t)1 << shift;
    uintptr_t a = (bump + 15) & ~(uintptr_t)15;
    if (a + sz > arena_end || a + sz < a) return NULL;
    bump = a + sz;
    return (void *)a;
}

static void *alloc_aligned(size_t n, size_t align)
{
    if (align < 16) align = 16;
    if (n > ((size_t)1 << 30)) { errno = ENOMEM; return NULL; }
    size_t total = n + HDR + (align > 16 ? align : 0);
    unsigned shift = class_of(total);
    if (shift >= MAX_SHIFT) { errno = ENOMEM; return NULL; }
    pthread_mutex_lock(&lock);
    if (!arena_init()) { pthread_mutex_unlock(&lock); errno = ENOMEM; return NULL; }
    char *b = block_get(shift);
    pthread_mutex_unlock(&lock);
    if (!b) { errno = ENOMEM; return NULL; }
    uintptr_t u = ((uintptr_t)b + HDR + align - 1) & ~(uintptr_t)(align - 1);
    hdr_t *h = (hdr_t *)(u - HDR);
    h->magic = MAGIC; h->shift = shift; h->back = u - (uintptr_t)b;
    return (void *)u;
}

static int ours(void *p) { return inited > 0 && (uintptr_t)p >= arena_start && (uintptr_t)p < arena_end; }

static size_t usable(void *p)
{
    hdr_t *h = (hdr_t *)((char *)p - HDR);
    return ((size_t)1 << h->shift) - h->back;
}

void *malloc(size_t n) { return alloc_aligned(n ? n : 1, 16); }

void free(void *p)
{
    if (!p || !ours(p)) return;          /* foreign blocks (none expected) are left alone */
    hdr_t *h = (hdr_t *)((char *)p - HDR);
    if (h->magic != MAGIC) return;
    unsigned shift = h->shift;
    char *b = (char *)p - h->back;
    h->magic = 0;
    pthread_mutex_lock(&lock);
    *(void **)(b + HDR) = freelist[shift];
    freelist[shift] = b;
    pthread_mutex_unlock(&lock);
}

void cfree(void *p) { free(p); }

void *calloc(size_t a, size_t b)
{
    size_t n;
    if (__builtin_mul_overflow(a, b, &n)) { errno = ENOMEM; return NULL; }
    void *p = malloc(n);
    if (p) memset(p, 0, n);
    return p;
}

void *realloc(void *p, size_t n)
{
    if (!p) return malloc(n);
    if (!n) { free(p); return NULL; }
    if (!ours(p)) return NULL;
    size_t old = usable(p);
    if (n <= old && n > old / 4) return p;
    void *q = malloc(n);
    if (!q) return NULL;
    memcpy(q, p, old < n ? old : n);
    free(p);
    return q;
}

void *reallocarray(void *p, size_t a, size_t b)
{
    size_t n;
    if (__builtin_mul_overflow(a, b, &n)) { errno = ENOMEM; return NULL; }
    return realloc(p, n);
}

void *memalign(size_t align, size_t n) { return alloc_aligned(n ? n : 1, align); }
void *aligned_alloc(size_t align, size_t n) { return alloc_aligned(n ? n : 1, align); }
int posix_memalign(void **out, size_t align, size_t n)
{
    if (align & (align - 1) || align % sizeof(void *)) return EINVAL;
    void *p = alloc_aligned(n ? n : 1, align);
    if (!p) return ENOMEM;
    *out = p; return 0;
}
void *valloc(size_t n) { return alloc_aligned(n ? n : 1, 4096); }
void *pvalloc(size_t n) { return alloc_aligned((n + 4095) & ~(size_t)4095, 4096); }
size_t malloc_usable_size(void *p) { return p && ours(p) ? usable(p) : 0; }
int malloc_trim(size_t pad) { (void)pad; return 0; }
