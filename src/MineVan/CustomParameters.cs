/*
 * Exposes the installer's "referee" parameter, either read from the install context and wrapped in
 * Referee.token_begin and Referee.token_end, or taken unchanged from a saved-state dictionary. A
 * missing context parameter still yields both tokens, because null concatenates as empty. A saved
 * state without the key leaves referee null.
 */
using System;
using System.Configuration.Install;

namespace MineVan
{
    public class CustomParameters
    {

        public class Keys
        {
            public const String referee = "referee";
        }

        private String _referee;
        public String referee
        {
            get { return _referee; }
        }

        public CustomParameters(InstallContext installContext)
        {
            _referee = Referee.token_begin + installContext.Parameters[Keys.referee] + Referee.token_end;
        }

        public CustomParameters(System.Collections.IDictionary savedState)
        {
            if (savedState.Contains(Keys.referee))
                _referee = (string)savedState[Keys.referee];
        }
    }
}
