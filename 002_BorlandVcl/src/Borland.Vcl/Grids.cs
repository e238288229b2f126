#pragma warning disable 109
#pragma warning restore 109
