/*
 * Tests TestisZaMenjanjePrefabova, which on activation looks up two sprite arrays in Resources by
 * the names of its testisOriginal and testisNova textures. For each Image in its hierarchy, at any
 * depth, whose sprite appears in the original array, it puts in the new sprite at the same index.
 * Sprites that are not in the original array are left as they are.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TestisZaMenjanjePrefabovaTests : EngineTest
{
    [Fact]
    public void AwakeSwapsEachOriginalSpriteForTheNewSpriteOfTheSameIndex()
    {
        Sprite[] original = { new Sprite(), new Sprite() };
        Sprite[] replacement = { new Sprite(), new Sprite() };
        Sprite other = new Sprite();
        // Resources.Put registers each sprite array under the name that the matching texture below
        // carries.
        Resources.Put("OriginalSheet", original);
        Resources.Put("NewSheet", replacement);
        GameObject root = Root("Prefab");
        Image onRoot = root.AddComponent<Image>();
        Image onChild = GameplayScene.Add<Image>("Child", root);
        Image onGrandchild = GameplayScene.Add<Image>("Grandchild", onChild.gameObject);
        Image unrelated = GameplayScene.Add<Image>("Other", root);
        (onRoot.sprite, onChild.sprite, onGrandchild.sprite, unrelated.sprite) = (original[1], original[0], original[1], other);
        TestisZaMenjanjePrefabova swapper = root.AddComponent<TestisZaMenjanjePrefabova>();
        swapper.testisOriginal = new Texture { name = "OriginalSheet" };
        swapper.testisNova = new Texture { name = "NewSheet" };

        // Activating the root runs the component's Awake, which performs the swap.
        root.SetActive(true);

        Assert.Same(replacement[1], onRoot.sprite);
        Assert.Same(replacement[0], onChild.sprite);
        Assert.Same(replacement[1], onGrandchild.sprite);
        Assert.Same(other, unrelated.sprite);
    }
}
