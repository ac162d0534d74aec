/*
 * Compile-time limits for buffers, dataset size, item count and text lengths. Being const, their
 * values are copied into calling assemblies when those are compiled.
 */
namespace Nordafen.FormsLib
{
    public static class FDConstants
    {
        public const int BufferMaxBytes		= 128;
        public const int DatasetMaxBytes	= 256;

        public const int MaxItemCount		= 224;

        public const int MaxLineSize		= 64;
        public const int MaxTitleLength		= 64;
        public const int MaxPromptLength	= 32;
        public const int MaxListItemLength	= 32;

        public const int MaxBitFieldSize	= 28;

        public const int MaxNumberLines		= 2;

        public const int MaxTextEntryLength = 32;
    }

}
