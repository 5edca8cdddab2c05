# Local FTP server for the Uploadftp test, on 127.0.0.1:21: pyftpdlib with one account.
# Usage: ftpserver.py ROOT USER PASSWORD. Mono's FtpWebRequest asks SIZE without switching to
# binary first, so SIZE is answered in ASCII mode too.
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class Handler(FTPHandler):
    def ftp_SIZE(self, path):
        self._current_type = 'i'
        return FTPHandler.ftp_SIZE(self, path)


authorizer = DummyAuthorizer()
authorizer.add_user(sys.argv[2], sys.argv[3], sys.argv[1], perm='elradfmwMT')
Handler.authorizer = authorizer
FTPServer(('127.0.0.1', 21), Handler).serve_forever()
