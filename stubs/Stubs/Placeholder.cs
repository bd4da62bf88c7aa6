namespace Stubs { class Placeholder { } }
