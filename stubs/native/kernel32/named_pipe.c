/* Stand-in for kernel32's GetNamedPipeClientProcessId on Linux: a named pipe of .NET is a Unix domain socket here,
   and its handle is the socket's descriptor, so the client's process id is the socket peer's (SO_PEERCRED). */
#define _GNU_SOURCE
#include <stdint.h>
#include <sys/socket.h>

int GetNamedPipeClientProcessId(intptr_t pipe, unsigned int *clientProcessId)
{
    struct ucred peer;
    socklen_t length = sizeof(peer);
    if (clientProcessId == 0 || getsockopt((int)pipe, SOL_SOCKET, SO_PEERCRED, &peer, &length) != 0)
        return 0;
    *clientProcessId = (unsigned int)peer.pid;
    return 1;
}
