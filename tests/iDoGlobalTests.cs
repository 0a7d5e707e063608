using iDoTask.BLL;
using Xunit;

namespace iDoTask.Tests
{
	/// <summary>
	/// The menu captions come from the shipped App.config.
	/// </summary>
	public class iDoGlobalTests
	{
		[Fact]
		public void CaptionsAreReadFromTheSettings()
		{
			// These captions must match the shipped App.config, or this test fails.
			Assert.Equal("&File", iDoGlobal.iDo_mnuFile);
			Assert.Equal("&Close", iDoGlobal.iDo_mnuClose);
		}
	}
}
