// The engine rule that most jobs rest on: a prefab's copy is whole and points into itself.
public class EngineRulesTests
{
	[Fact]
	public void InstantiateCopiesTheHierarchyWithReferencesIntoTheCopy()
	{
		Game.Reset();
		var prefab = new GameObject("table");
		prefab.SetActive(false);
		var table = prefab.AddComponent<finalScores>();
		table.isFree = true;
		table.scores = Enumerable.Range(0, 9).Select(i => new GameObject("row" + i).AddComponent<TextMesh>()).ToArray();
		foreach (var row in table.scores) row.transform.parent = prefab.transform;
		table.scores[1].transform.position = new Vector3(1, 0, 0);
		PlayerPrefs.SetInt("level01", 7);
		var copy = (GameObject)Object.Instantiate(prefab, new Vector3(10, 0, 0), Quaternion.Euler(0, 0, 90));
		var rows = copy.GetComponent<finalScores>().scores;
		Host.Frame();
		Assert.Equal("table(Clone)", copy.name);
		Assert.All(rows, row => Assert.Same(copy.transform, row.transform.parent));
		Assert.Equal("7", rows[1].text);
		Assert.Equal("", table.scores[1].text);
		Assert.Equal(10, rows[1].transform.position.x, 3);
		Assert.Equal(1, rows[1].transform.position.y, 3);
		Object.Destroy(copy);
		Host.Frame();
		Assert.False(rows[1]);
		Assert.True(table.scores[1]);
	}
}
