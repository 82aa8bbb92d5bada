/*
 * Stand-in for Windows' kernel32.dll, for machines without Windows: it exports only
 * SetThreadExecutionState, which FileCompBackup calls (Form1, timer1) to keep the machine awake
 * while a run is busy. There is no system sleep timer to reset here, so it only keeps the
 * calling thread's execution state as Windows does: flags given with ES_CONTINUOUS stay until
 * the next ES_CONTINUOUS call, flags without it are a one-time request, and the previous state
 * is returned. Mono loads it for "kernel32.dll" through the dllmap in stubs/app.config
 * (copied to FileCompBackup.exe.config); start.sh and tests/run_tests.sh build it into bin/:
 *
 *     gcc -shared -fPIC -o bin/libkernel32.so stubs/kernel32.c
 */
#include <stdint.h>

#define ES_CONTINUOUS 0x80000000u

static __thread uint32_t thread_state = ES_CONTINUOUS;

uint32_t SetThreadExecutionState(uint32_t flags)
{
    uint32_t previous = thread_state;
    if (flags & ES_CONTINUOUS) {
        thread_state = flags;
    }
    return previous;
}
