using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    static T Make<T>(string name, bool active = true) where T : Component, new()
    {
        var g = new GameObject(name);
        g.SetActive(active);
        return g.AddComponent<T>();
    }

    [Fact]
    public void LoadingFillsThenOpensMenu()
    {
        Engine.Reset();
        ADManager.requests = 0;
        var loading = Make<LoadingWait1>("LoadingScreen");
        loading.full = Make<Image>("Bar");
        loading.full.fillAmount = 0;
        loading.percentage = Make<Text>("Percentage");
        loading.menu = Make<Transform>("Menu", false).gameObject;
        Engine.Step(249);
        Assert.False(loading.menu.activeSelf);
        Engine.Step(1);
        Assert.True(loading.menu.activeSelf);
        Assert.Equal("98 %", loading.percentage.text);
        Assert.False(loading.gameObject.activeSelf);
        Assert.Equal(1, ADManager.requests);
    }
}
