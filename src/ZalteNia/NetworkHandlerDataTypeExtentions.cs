namespace ZalteNia {
	public static class NetworkHandlerDataTypeExtentions {
		public static bool IsSpectotrsOnly(this NetworkHandler.DataType this_) {
			switch (this_) {
			// The three redraw values share one true result through stacked case labels.
			case NetworkHandler.DataType.RedrawCard:
			case NetworkHandler.DataType.DoneRedraw:
			case NetworkHandler.DataType.FocusOnCardWhileRedrawing:
				return true;
			}
			// Any value not listed above falls through to false.
			return false;
		}
	}

}
